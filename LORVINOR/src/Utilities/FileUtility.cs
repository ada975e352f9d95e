using System;
using System.IO;
using System.Linq;

namespace LORVINOR.Utilities
{
	public static class FileUtility
	{
		/// <summary>
		/// Deletes every file directly in the folder except Realm database files, locks, logs and
		/// anything named with freeClubIds.
		/// </summary>
		public static void Remove(string folder)
		{
			// ToList runs the whole filter before any delete, so the listing is not changed while
			// it is being read.
			new DirectoryInfo(folder).GetFiles().Where(f => Path.GetExtension(f.Name) != ".realm"
			&& Path.GetExtension(f.Name) != ".shm"
			&& !f.Name.EndsWith(".realm.write_lock")
			&& !f.Name.EndsWith(".realm.log")
			&& !f.Name.EndsWith(".realm.management")
			&& !f.Name.EndsWith(".realm.lock")
			&& Path.GetExtension(f.Name) != ".lock"
			&& !f.Name.Contains("freeClubIds")).ToList().ForEach(f => f.Delete());

		}

		/// <summary>
		/// Writes the stream (from its current position) to a file of that name in the folder, creating the
		/// folder when needed and replacing a file of the same name, and returns the file's full path.
		/// </summary>
		public static string SaveFile(Stream stream, string fileName, string folder)
		{
			Directory.CreateDirectory(folder);
			var path = Path.GetFullPath(Path.Combine(folder, fileName));
			using (var file = File.Create(path))
			{
				stream.CopyTo(file);
			}

			return path;
		}

		/// <summary>
		/// The text of the resource embedded under resourceId in the assembly that holds type.
		/// </summary>
		public static string ReadFile(Type type, string resourceId)
		{
			using (var stream = type.Assembly.GetManifestResourceStream(resourceId))
			{
				if (stream == null)
					throw new FileNotFoundException("No embedded resource " + resourceId, resourceId);
				using (var reader = new StreamReader(stream))
					return reader.ReadToEnd();
			}
		}
	}
}
