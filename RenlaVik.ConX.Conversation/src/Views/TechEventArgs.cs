using System;

namespace RenlaVik.ConX.Conversation.Views
{
   /// <summary>
   /// What TechEventPublisher raises for each window handle it was given.
   /// </summary>
   class TechEventArgs : EventArgs
   {
      public IntPtr Handle { get; set; }
   }
}
