using Framework.Utils;

namespace Framework.Utils
{
   public delegate void CExceptionEventHandler(object sender, CExceptionEventArgs e);
}
