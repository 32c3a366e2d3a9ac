using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace RenlaVik.ConX.Views
{
    /// <summary>
    /// The meeting information panel: the participants and the chat, one tab each.
    /// </summary>
    [Export("MeetingInformationView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MeetingInformationView : UserControl
    {
        public MeetingInformationView()
        {
            InitializeComponent();
        }
    }
}
