/*
 * Abstract base for items offered for sharing, such as monitors and application windows. Each
 * exposes a name, an icon, a target and shared and shareable flags, with SetState to change the
 * shared flag and Hide for subclasses to let go of what they hold.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model.DataSharing;

using System.Windows.Media;

namespace RenlaVik.ConX.Conversation.Utils
{
	public abstract class ShareableObject : ObservableObject
	{

		public abstract string DisplayName { get; }

		public abstract ImageSource Icon { get; }

		public abstract ITarget Target { get; }

		public abstract bool IsShared { get; }

		public abstract bool IsShareable { get; }

		public abstract void SetState(bool isShared);

		public abstract void Hide();
	}
}
