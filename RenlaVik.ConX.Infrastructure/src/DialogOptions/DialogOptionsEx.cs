/*
 * Base for dialog option objects: holds the view Uri, a parameter dictionary, a post-dialog action
 * and a startup location, and builds a start rectangle by passing the parent's rectangle and the
 * subclass's StartDialogRect to a centering function.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public abstract class DialogOptionsEx : IDialogOptionsEx
    {
        protected Func<Rect, Rect, Rect> PositionStrategy { get; } = DialogPositionStragegies.CenterToRect;
        protected abstract Rect StartDialogRect { get; }


        protected DialogOptionsEx()
        {
            // The base constructor runs before a subclass body, so subclasses can overwrite
            // "CloseDialogOnEsc", as the PIN and update-available options set it false.
            Paremeters = new Dictionary<string, object>();
            Paremeters["CloseDialogOnEsc"] = true;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        public Uri View { get; protected set; }

        public IDictionary<string, object> Paremeters { get; }

        public virtual Rect GetStartPosition(Rect parentPosition)
        {
            return PositionStrategy.Invoke(parentPosition, StartDialogRect);
        }

        public Action PostDialogAction { get; protected set; }

        public WindowStartupLocation WindowStartupLocation { get; set; }
    }

    public static class DialogPositionStragegies
    {
        public static Rect CenterToRect(Rect parentRect, Rect dialogRect)
        {
            // dialogRect's Left and Top act as offsets after centering; e.g. parent
            // (100,50,1280,720) and dialog (0,0,480,270) give (500,275,480,270).
            return new Rect(
                    parentRect.Left + (parentRect.Width - dialogRect.Width) / 2 + dialogRect.Left,
                    parentRect.Top + (parentRect.Height - dialogRect.Height) / 2 + dialogRect.Top,
                    dialogRect.Width,
                    dialogRect.Height);
        }
    }
}
