using System;

namespace Talvavan.RALDALIN.Tools.UI
{
   static class Program
   {
      /// <summary>
      /// The main entry point for the application.
      /// </summary>
      [STAThread]
      static void Main(string[] args)
      {
         // Visual styles and text rendering defaults must be set before any form is created.
         System.Windows.Forms.Application.EnableVisualStyles();
         System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
         // The loader takes over startup and receives the command-line arguments.
         var loader = Loader.Get();
         loader.Run(args);
      }
   }
}
