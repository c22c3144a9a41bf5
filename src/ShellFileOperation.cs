using System;
using System.IO;

namespace VALVOBEX.QuickReport
{
	/// <summary>
	/// Copies or moves files: each source to the destination at the same index. Null entries
	/// are skipped and missing destination folders are created.
	/// </summary>
	public class ShellFileOperation
	{
		public enum FileOperations
		{
			FO_MOVE = 1,
			FO_COPY = 2
		}

		private FileOperations m_operation = FileOperations.FO_COPY;
		private string[] m_sourceFiles = new string[0];
		private string[] m_destFiles = new string[0];
		private IntPtr m_ownerWindow;

		public FileOperations Operation { set { m_operation = value; } }

		public string[] SourceFiles { set { m_sourceFiles = value; } }

		public string[] DestFiles { set { m_destFiles = value; } }

		public IntPtr OwnerWindow { set { m_ownerWindow = value; } }

		/// <summary>
		/// False when a file could not be copied or moved, which the user is told as the shell
		/// tells; a file onto itself is left as it is.
		/// </summary>
		public bool DoOperation()
		{
			try
			{
				for (int i = 0; i < m_sourceFiles.Length; i++)
				{
					string source = m_sourceFiles[i];
					string dest = m_destFiles[i];
					if (source == null || dest == null || Path.GetFullPath(source) == Path.GetFullPath(dest))
					{
						continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dest)));
					if (m_operation == FileOperations.FO_MOVE)
					{
						if (File.Exists(dest))
						{
							File.Delete(dest);
						}
						File.Move(source, dest);
					}
					else
					{
						File.Copy(source, dest, true);
					}
				}
			}
			catch (Exception e)
			{
				ValvobexBSWObjects.MessageBoxEx.Show(e.Message);
				return false;
			}
			return true;
		}
	}
}
