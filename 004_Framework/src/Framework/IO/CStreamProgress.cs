using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;
using System.IO.IsolatedStorage;
using Framework.IO;

namespace Framework.IO
{
   public delegate void CStreamProgressEventHandler(object sender, CStreamProgressEventArgs e);
}
