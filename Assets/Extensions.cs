/*
 * Static helpers for merging dictionaries, copying a directory tree filtered by file-name suffix,
 * reshaping a path string, copying between streams and finding the first null slot in a sequence,
 * plus an exception type that carries only a message. The helpers share no state and can be called
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class Extensions
{
	/// <summary>
	/// Uses Add, so a key already present in the target throws ArgumentException, and entries
	/// copied before that key stay in the target.
	/// </summary>
	public static void AddRange<TKey, TValue>(this Dictionary<TKey, TValue> to, Dictionary<TKey, TValue> from){
		foreach (var current in from)
		{
			to.Add(current.Key, current.Value);
		}
	}

    /// <summary>
    /// Deletes and recreates the destination first, so its old contents are lost, then copies only
    /// files whose names end with one of the suffixes; with no suffixes given, only the folder tree
    /// is rebuilt.
    /// </summary>
    public static void CopyTo(this DirectoryInfo source, DirectoryInfo destination, params string[] including)
    {
        // If the target directory exists, delete it, then create it anew.
        if (Directory.Exists (destination.FullName))
			destination.Delete (true);
        destination.Create();

        // Copy each matching file into it’s new directory. 
        var files = source.GetFiles();
        foreach (var fileInfo in files)
        {
            var toCopy = false;
            foreach (var end in including)
            {
                if (!fileInfo.Name.EndsWith(end)) 
                    continue;

                toCopy = true;
                break;
            }

            if (!toCopy)
                continue;

            fileInfo.CopyTo(Path.Combine(destination.FullName, fileInfo.Name));
        }

        // Copy each subdirectory using recursion.
        var subDirs = source.GetDirectories();
        foreach (var subDir in subDirs)
        {
            var newDestinationDir = Path.Combine(destination.FullName, subDir.Name);
            subDir.CopyTo(new DirectoryInfo(newDestinationDir), including);
        }
    }

    public static string GetFullName(this DirectoryInfo directoryInfo)
    {
        return GetFullName(directoryInfo.FullName);
    }

    public static string GetFullName(this FileInfo fileInfo)
    {
        return GetFullName(fileInfo.FullName);
    }

    public static string GetFullName(string name)
    {
        return name.Remove(0, 1).Replace(":/", ":///");
    }

    public static void CopyTo(this Stream input, Stream output)
    {
        var buffer = new byte[32768];
        int read;
        // A zero from Read ends the loop; only the bytes actually read are written, since the last
        // chunk is usually shorter than the buffer.
        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.Write(buffer, 0, read);
        }
    }

    /// <summary>
    /// Checks indices 0 to lastIndex - 1 and returns the first null one, else -1; for {a, null, b}
    /// with lastIndex 3 it returns 1, with lastIndex 1 it returns -1.
    /// </summary>
    public static int FirstEmpty<T>(this IEnumerable<T> iEnumerable, int lastIndex)
    {
        var items = iEnumerable as T[] ?? iEnumerable.ToArray();

        if (items.Count() < lastIndex)
            throw new IndexOutOfRangeException();

        for (var i = 0; i < lastIndex; ++i)
        {
            if (items[i] == null)
                return i;
        }

        return -1;
    }
}

public class FileProcessorException : Exception
{
	public FileProcessorException(string message):base(message)
	{
	}
}
