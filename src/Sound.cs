/*
 * Plays a wave file for the game. The name is relative to the program's folder and may be written
 * with Windows separators, so it is turned into a full path for this system before SoundPlayer
 * reads it.
 */
using System;
using System.IO;
using System.Media;

namespace Gps {
	public class Sound {
		SoundPlayer player;

		public Sound(string fileName) {
			string[] parts = fileName.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
			player = new SoundPlayer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine(parts)));
		}

		public void Play() {
			player.Play();
		}
	}
}
