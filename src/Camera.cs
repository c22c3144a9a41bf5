using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;

namespace VALVOBEX.QuickReport
{
    public class Camera
    {
        private const string REGKEY_T3_MAP = @"SOFTWARE\VALVOBEX Systems\ThermaCAM Connect\Map";

        private const string DRIVELETTERS = "ZYWVUTSRQPONMLKJIHGFEDCBA";
    
        public delegate void MSDCameraConnectedEventHandler(object sender);
        public event MSDCameraConnectedEventHandler MSDCameraConnected;
        
        private string m_cameraDrive;
        private string m_cameraIP;
        private string m_cameraName;

        /// <summary>
        /// Gets the driveletter of the detected VALVOBEX Systems MSD Camera.
        /// </summary>
        public string DriveLetter
        {
            get{ return m_cameraDrive; }
        }

        /// <summary>
        /// Checks if a, with QuickReport, compatible camera is found.
        /// </summary>
        public bool CheckIfCameraConnected()
        {
            // The T3Mon registry mapping is checked before removable drives, so its drive wins
            // when both are present.
            if(FindT3MonCamera())
            {
                return true;
            }

            if (FindMSDCamera())
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Checks if a MSD Camera is found with camera images on it.
        /// </summary>
        public bool FindMSDCamera()
        {
            // Get a list of drives on the system
            DriveInfo[] drives = DriveInfo.GetDrives();      

            bool bFoundCamera = false;

            // For each drive: check if it's a removable driver that contains camera images.
            foreach (DriveInfo drive in drives)
            {           
              DriveType driveType = drive.DriveType;           

                // Only ready removable drives are scanned; IsReady skips drives such as empty
                // card-reader slots.
                if (driveType == DriveType.Removable)
                {
                    if (drive.IsReady == true)
                    {
                        if (CheckDriveForCameraImages(drive.RootDirectory.FullName))
                        {
                            bFoundCamera = true;                        
                        }
                    }
                }            

                // Camera found!
                if (bFoundCamera)
                {
                    m_cameraDrive = drive.RootDirectory.FullName;
                    break;
                }
            }                
            return bFoundCamera;
        }

      

        /// <summary>
        /// Checks if a drive contains any jpg images.
        /// </summary>
        private bool CheckDriveForCameraImages(string drive)
        {
            bool bFoundFiles = false;

            int index = 0;
            List<DirectoryInfo> folders = new List<DirectoryInfo>();
            List<FileInfo> files = new List<FileInfo>();
            string dirSearchPattern = "*";
            string fileSearchPattern = "*.jpg";

            DirectoryInfo dir = new DirectoryInfo(drive);

            // Any exception during the walk, such as from an unreadable folder, ends it; the jpg
            // files seen until then still count.
            try
            {
                if (dir == null)
                    throw new ArgumentException("Source Directory: NULL");

                if (!dir.Exists)
                    throw new IOException("Source Directory: Does Not Exist");

                folders.Add(dir);

                // This is a breadth-first walk: subfolders are appended while index moves through
                // the list, so every folder on the drive is visited once.
                while (index < folders.Count)
                {
                    foreach (DirectoryInfo folder in folders[index].GetDirectories(dirSearchPattern))
                    {
                        folders.Add(folder);
                    }

                    // Retrieve the files from the current directory that match the search pattern
                    // and add them to our imagefile list.
                    foreach (FileInfo file in folders[index].GetFiles(fileSearchPattern))
                    {
                        files.Add(file);
                    }
                    index++;
                }

                if (files.Count > 0)
                {
                    bFoundFiles = true;
                }         
            }
            catch 
            {
                bFoundFiles = files.Count > 0;
            }                       
            return bFoundFiles;
        }

        /// <summary>
        /// Processes OnDeviceArrival in FormMain. Checks if an MSD camera has connected 
        /// </summary>
        public void DeviceArrival(System.Windows.Forms.Message m)
        {
            // LParam points to a DEV_BROADCAST_HDR; the DWORD at offset 4 is dbch_devicetype, and
            // 2 is DBT_DEVTYP_VOLUME. m must be a WM_DEVICECHANGE message with a non-null LParam.
            int deviceType = System.Runtime.InteropServices.Marshal.ReadInt32(m.LParam, 4);

            // Discover camera volume
            if (deviceType == 2)
            {
            // The arriving volume's unit mask is not read; all removable drives are scanned again.
            // The event is raised only if it has a subscriber.
            if (FindMSDCamera())
            {
                if (MSDCameraConnected != null)
                {
                    MSDCameraConnected(this);
                    return;
                }
            }
            }
        }

        /// <summary>
        /// Decodes the driveletters that are plugged in
        /// </summary>
        private string DecodeDriveLetter(int unitMask)
        {
            // Determines the drive letter
            char driveLetter = 'A';

            while (driveLetter <= 'Z')
            {
                // Bit 0 of the mask is drive A; 0x10 has only bit 4 set and gives "E". A mask with
                // none of the first 26 bits set gives "0".
                if ((unitMask & 0x0001) == 1)
                    break;
                unitMask = unitMask >> 1;
                driveLetter++;
            }

            if (driveLetter > 'Z') driveLetter = '0';

            return driveLetter.ToString();
        }

        /// <summary>
        /// Finds a camera mounted as T3Mon
        /// </summary>
        private bool FindT3MonCamera()
        {
            try
            {
                RegistryKey regkey = Registry.CurrentUser.OpenSubKey(REGKEY_T3_MAP, false);
                if (regkey == null)
                {
                    return false;
                }

                // For each reference number in registry
                string[] subKeysNames = regkey.GetSubKeyNames();
                foreach (string rnum in subKeysNames)
                {
                    RegistryKey keyRNum = regkey.OpenSubKey(rnum, false);
                    // Letters are tried from Z downward. The first mapped letter of the first
                    // subkey that has one is used.
                    char[] driveLetters = DRIVELETTERS.ToCharArray();
                    foreach (char driveLetter in driveLetters)
                    {
                        // "?" is the default for a missing value, so any stored value, even an
                        // empty one, marks the letter as mapped.
                        string drive = keyRNum.GetValue(driveLetter + ":", "?") as string;
                        if (drive != "?")
                        {
                            // Found camera
                            m_cameraName = keyRNum.GetValue("Name", "IR Camera") as string;
                            m_cameraIP = keyRNum.GetValue("CAMIP", "") as string;
                            m_cameraDrive = driveLetter + @":\";
                            keyRNum.Close();
                            regkey.Close();
                            return true;
                        }
                    }
                    keyRNum.Close();
                }
                regkey.Close();
            }
            catch
            {
            }
            return false;
        }
    }
}
