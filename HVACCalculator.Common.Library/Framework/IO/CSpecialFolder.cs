/*
 * Folder identifiers whose values up to 0x003b match the shell's CSIDL folder numbers and
 * System.Environment.SpecialFolder, so they can be cast where those numbers are expected. They are
 * followed by three extra entries valued 1000, 2000 and 3000, which lie outside that range and
 * must be resolved some other way. Gaps in the numbering are intentional, since only listed
 * numbers are valid.
 */
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;
using System.IO;
using System.IO.IsolatedStorage;
using System;
using Framework.IO;

namespace Framework.IO
{
   public enum CSpecialFolder
   {
      //Shell Special Folders, i.e. virtual folders maintained by shell32.dll
      Desktop = 0x0000,
      Programs = 0x0002,
      /// <summary>
      /// Personal and MyDocuments share 0x0005, so they compare equal, and ToString or parsing
      /// cannot tell which name was meant.
      /// </summary>
      Personal = 0x0005,
      MyDocuments = 0x0005,
      Favorites = 0x0006,
      Startup = 0x0007,
      Recent = 0x0008,
      SendTo = 0x0009,
      StartMenu = 0x000B,
      MyMusic = 0x000D,
      MyVideos = 0x000E,
      DesktopDirectory = 0x0010,
      MyComputer = 0x0011,
      NetworkShortcuts = 0x0013,
      Fonts = 0x0014,
      Templates = 0x0015,
      CommonStartMenu = 0x0016,
      CommonPrograms = 0x0017,
      CommonStartup = 0x0018,
      CommonDesktopDirectory = 0x0019,
      ApplicationData = 0x001A,
      PrinterShortcuts = 0x001B,
      LocalApplicationData = 0x001C,
      InternetCache = 0x0020,
      Cookies = 0x0021,
      History = 0x0022,
      CommonApplicationData = 0x0023,
      Windows = 0x0024,
      System = 0x0025,
      ProgramFiles = 0x0026,
      MyPictures = 0x0027,
      UserProfile = 0x0028,
      SystemX86 = 0x0029,
      /// <summary>
      /// ProgramFilesX86 (0x002a) and the later ProgramFilesx86 (3000) differ only in letter case
      /// but are distinct values, so the exact spelling chooses the lookup path.
      /// </summary>
      ProgramFilesX86 = 0x002a,
      CommonProgramFiles = 0x002b,
      CommonProgramFilesX86 = 0x002c,
      CommonTemplates = 0x002d,
      CommonDocuments = 0x002e,
      CommonAdminTools = 0x002f,
      AdminTools = 0x0030,
      CommonMusic = 0x0035,
      CommonPictures = 0x0036,
      CommonVideos = 0x0037,
      Resources = 0x0038,
      LocalizedResources = 0x0039,
      CommonOemLinks = 0x003a,
      CDBurning = 0x003b,
      //Faked Special Folders
      /// <summary>
      /// Equivalent to Environment.GetEnvironmentVariable("SystemRoot");
      /// </summary>
      SystemRoot = 1000,

      /// <summary>
      /// Application Path
      /// </summary>
      ApplicationPath = 2000,

      /// <summary>
      /// Path of Program files 
      /// </summary>
      ProgramFilesx86 = 3000,
   }
}
