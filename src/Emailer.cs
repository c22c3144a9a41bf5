/*
 * Opens a new Outlook mail window through COM interop and attaches files to it. StartOutlook must
 * run first: it attaches to a running Outlook or starts one, then keeps the MAPI namespace.
 * CreateMail then builds and shows a mail item from that application, and AddAttachment adds files
 * to that item.
 */
using Microsoft.Office.Interop.Outlook;
using System.Runtime.InteropServices;

namespace VALVOBEX.QuickReport
{
	public class Emailer
	{
		private Microsoft.Office.Interop.Outlook.Application objOutlook;
		private NameSpace objNamespace;
		private Microsoft.Office.Interop.Outlook.MailItem objMail;

		public bool StartOutlook()
		{
			try 
			{  
				// Check whether there is an Outlook process running. 
				objOutlook = (Microsoft.Office.Interop.Outlook.Application)Marshal.GetActiveObject("Outlook.Application");
			} 
			catch 
			{	// Outlook isn't running so create a new instance 
				objOutlook = new Microsoft.Office.Interop.Outlook.ApplicationClass();
			}

			// This is reached only if both earlier attempts left no application; this retry also
			// opens an Explorer on the Inbox, and any error here returns false.
			if (objOutlook == null)
			{
				try
				{
					// try another way
					objOutlook = new Microsoft.Office.Interop.Outlook.ApplicationClass();

					Microsoft.Office.Interop.Outlook.MAPIFolder folder =
					objOutlook.GetNamespace("MAPI").GetDefaultFolder(Microsoft.Office.Interop.Outlook.
					OlDefaultFolders.olFolderInbox);

					Microsoft.Office.Interop.Outlook.Explorer exp = folder.GetExplorer(null);
					exp.Display();

				}
				catch
				{
					return false;
				}
			
			}

			// Check if we're successful.
			if (objOutlook == null)
			{
				return false;
			}

			// Create a namespace object for accessing the mail forlders.
			objNamespace = objOutlook.GetNamespace("MAPI");
			if (objNamespace == null)
			{
				return false;
			}

			return true;

		}
		public bool CreateMail()
		{
			try
			{
				// Without a successful StartOutlook the application is null, so this throws and
				// CreateMail returns false.
				objMail = (Microsoft.Office.Interop.Outlook.MailItem)objOutlook.CreateItem(Microsoft.Office.Interop.Outlook.
					OlItemType.olMailItem);
				objMail.Display(false);
			}
			catch
			{
				return false;
			}


			return true;
		}
		public bool AddAttachment(string filename)
		{
			if (objMail == null)
				return false;

			try
			{
				// The file is copied into the mail, and its display name drops the folder, so
				// C:\r\a.jpg shows as a.jpg.
				objMail.Attachments.Add(filename,Microsoft.Office.Interop.Outlook.
					OlAttachmentType.olByValue,1,System.IO.Path.GetFileName(filename));


			}
			catch
			{
				return false;
			}
			return true;

		}
	}
}
