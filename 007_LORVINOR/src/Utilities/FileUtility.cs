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
	}
}
