/*
 * Holds small data types in the Gps namespace. Box keeps a rectangle's position and size as
 * doubles. ImageObj pairs a position with a 32×32 PictureBox whose image is loaded from a resource
 * manager by id.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gps {
	class Box {
		public double x;
		public double y;
		public double width;
		public double height;
		public Box(double x, double y, double w, double h) {
			this.x = x;
			this.y = y;
			width = w;
			height = h;
		}
	}
	class ImageObj {
		public double x;
		public double y;
		public PictureBox box = new PictureBox();
		public ImageObj(double x, double y, System.ComponentModel.ComponentResourceManager resources, string imgId) {
			this.x = x;
			this.y = y;
			box.Width = 32;
			box.Height = 32;
			box.Image = (System.Drawing.Image)(resources.GetObject(imgId));
		}
		public void hide() {
			box.Hide();
		}
	}
}
