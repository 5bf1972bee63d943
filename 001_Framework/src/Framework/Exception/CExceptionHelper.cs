using System;
using System.Collections.Generic;
using Framework.IO;
using Framework.Utils;

namespace Framework.Exception
{
  public static class CExceptionHelper
  {
    public static string ProducerEMail { get; set; } = "exception@producer.example";
    public static List<Type> SendExcludedExceptions { get; private set; } = new List<Type>();
    public static event EventHandler<CExceptionEventArgs> OnSendToProducer = null;
    public static bool OnSendToProducerAssigned => OnSendToProducer != null;
    public static CErrorSendType ErrorSendType { get; set; }
    public static bool SendScreenshotWithError { get; set; }
    public static Func<string> GetProcessStatus { get; set; }
    public static string ApplicationInfo { get; set; }

    public static string GetExceptionMessage(System.Exception Exc, string CallStack = null, string Message = null)
    {
      string S = "";
      if (string.IsNullOrEmpty(CallStack)) CallStack = CUtils.GetInnerCallStack(2);
      if (!string.IsNullOrEmpty(ApplicationInfo)) S = S + ApplicationInfo + Environment.NewLine + Environment.NewLine;
      if (!string.IsNullOrEmpty(Message)) S = S + Message + Environment.NewLine + Environment.NewLine;
      if (Exc != null)
        S = S + "Source = " + Exc.Source + Environment.NewLine
      + "HResult = " + Exc.HResult.ToString() + Environment.NewLine
      + (String.IsNullOrEmpty(Exc.HelpLink) ? null : "Help Link = " + Exc.HelpLink + Environment.NewLine)
      + Exc.ToString() + Environment.NewLine
      + Environment.NewLine;
      S = CUtils.GetMessageWithCallStack(S, CallStack, false) + Environment.NewLine + Environment.NewLine;
      if (GetProcessStatus != null)
        S += GetProcessStatus();
      else
        foreach (string SS in CIOHelper.GetProcessStatusTexts())
          S = S + SS + Environment.NewLine;
      return S;
    }

    public static bool SendToProducer(System.Exception Exception, string CallStack, bool SendScreenShot = true, Byte[] ScreenShot = null)
    {
      if (string.IsNullOrEmpty(CallStack)) CallStack = CUtils.GetInnerCallStack(2);
      var e = new CExceptionEventArgs(Exception, CallStack);
      e.Handled = SendScreenShot;
      OnSendToProducer?.Invoke(ScreenShot, e);
      return e.Handled;
    }
  }
}
