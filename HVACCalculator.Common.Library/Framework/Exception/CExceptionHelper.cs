/*
 * Builds a text report of an exception for diagnostics and passes exceptions to whatever handler
 * is subscribed to OnSendToProducer. The report combines, in order, the application info, the
 * caller's message, the exception details, the call stack and the process status. The status comes
 * from GetProcessStatus when it is set, otherwise from CIOHelper. All settings are static, so they
 * apply to the whole process and are usually set once at startup.
 */
using System;
using System.Collections.Generic;

using Framework.Utils;
using Framework.IO;

namespace Framework.Exception
{
   public static class CExceptionHelper
   {
      /// <summary>
      /// True once any handler is subscribed to OnSendToProducer.
      /// </summary>
      public static bool OnSendToProducerAssigned
      {
         get { return OnSendToProducer != null; }
      }

      public static event EventHandler<CExceptionEventArgs> OnSendToProducer = null;

      public static List<Type> SendExcludedExceptions { get; private set; } = new List<Type>();

      public static CErrorSendType ErrorSendType { get; set; }

      public static bool SendScreenshotWithError { get; set; }

      public static string ProducerEMail { get; set; } = "exception@vendor.example";

      /// <summary>
      /// When set, its returned text replaces the default status lines that
      /// CIOHelper.GetProcessStatusTexts would produce.
      /// </summary>
      public static Func<string> GetProcessStatus { get; set; }

      public static string ApplicationInfo { get; set; }

      public static string GetExceptionMessage(System.Exception Exc, string CallStack = null, string Message = null)
      {
         string lExceptionInfo = "";

         // With no call stack given, one is captured here through CUtils.GetInnerCallStack with an
         // argument of 2.
         if(string.IsNullOrEmpty(CallStack))
         {
            CallStack = CUtils.GetInnerCallStack(2);
         }

         if(!string.IsNullOrEmpty(ApplicationInfo))
         {
            lExceptionInfo += ApplicationInfo + Environment.NewLine + Environment.NewLine;
         }

         if(!string.IsNullOrEmpty(Message))
         {
            lExceptionInfo += Message + Environment.NewLine + Environment.NewLine;
         }

         if(Exc != null)
         {
            // The help link line is added only when HelpLink is present. Exc's ToString text
            // follows, which for .NET exceptions includes the type, message, inner exceptions and
            // stack trace.
            lExceptionInfo += 
               "Source = " + Exc.Source + Environment.NewLine + 
               "HResult = " + Exc.HResult + Environment.NewLine + 
               (!string.IsNullOrEmpty(Exc.HelpLink) ? "Help Link = " + Exc.HelpLink + Environment.NewLine : null) + 
               Exc + Environment.NewLine + Environment.NewLine;
         }

         // The text gathered so far is handed to CUtils together with the call stack, and the
         // combined result replaces it before the status section is added.
         lExceptionInfo = CUtils.GetMessageWithCallStack(lExceptionInfo, CallStack, false) + Environment.NewLine + Environment.NewLine;

         if(GetProcessStatus != null)
         {
            lExceptionInfo += GetProcessStatus();
         }
         else
         {
            // Each default status line is followed by a newline. Text from the GetProcessStatus
            // delegate is added exactly as returned.
            foreach(string lText in CIOHelper.GetProcessStatusTexts())
            {
               lExceptionInfo += lText + Environment.NewLine;
            }
         }
         return lExceptionInfo;
      }

      public static bool SendToProducer(System.Exception Exception, string CallStack, bool SendScreenShot = true, byte[] ScreenShot = null)
      {
         if(string.IsNullOrEmpty(CallStack))
         {
            CallStack = CUtils.GetInnerCallStack(2);
         }

         CExceptionEventArgs lArgs = new CExceptionEventArgs(Exception, CallStack);

         // Handled starts as the caller's SendScreenShot wish, so a handler can read it and can
         // clear it to report that it did not act.
         lArgs.Handled = SendScreenShot;

         // The screenshot bytes, possibly null, travel as the event's sender argument, not inside
         // the event args.
         OnSendToProducer?.Invoke(ScreenShot, lArgs);
         // Returns false when no handler is subscribed; otherwise returns whatever the handlers
         // left in Handled.
         return OnSendToProducer != null && lArgs.Handled;
      }
   }
}
