// NativeGallery replacement: the gallery is a folder on this machine, named by the GALLERY_FOLDER
// environment variable, by default Gallery in the working folder; each album is a folder in it.
using System;
using System.IO;
using StbImageWriteSharp;
using UnityEngine;

public static class NativeGallery
{
	public enum Permission
	{
		Denied,
		Granted
	}

	// "{0}" in the file name becomes the first number that gives a new file.
	public static Permission SaveImageToGallery(Texture2D image, string album, string filename, Action<string> callback)
	{
		string folder = Path.Combine(Environment.GetEnvironmentVariable("GALLERY_FOLDER") ?? "Gallery", album);
		Directory.CreateDirectory(folder);
		string path;
		for (int number = 1; File.Exists(path = Path.Combine(folder, string.Format(filename, number))) && filename.Contains("{0}"); number++)
		{
		}
		using (FileStream file = File.Create(path))
		{
			new ImageWriter().WritePng(image.GetRawTextureData(), image.width, image.height, ColorComponents.RedGreenBlue, file);
		}
		callback?.Invoke(path);
		return Permission.Granted;
	}
}
