using MediaEngineStandIn;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Activities.SettingsActivities;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Activities
{
    /// <summary>
    /// The background panel's request, published as its view model publishes it (the panel lists
    /// its pictures with WPF images, which Mono cannot load). The settings pages' requests are
    /// tested through their view models (Settings). The saved background is applied when the phone
    /// becomes ready, through the phone state tracking that the shell starts.
    /// </summary>
    public class BackgroundActivityTests : ActivityTestBase
    {
        [Fact]
        public void An_image_background_reaches_the_phone_and_disabling_the_effect_removes_it()
        {
            Activate();
            Request<SetBlurBackgroundRequest, SetBlurBackgroundComplite>(new PersonifyParams(PersonifyParams.PersonifyStyle.ImageBackgroung, "Images/Backgrounds/Background1.png"));
            Assert.Equal("Images/Backgrounds/Background1.png", Services.AvPhone.ImageBackground);
            Request<SetBlurBackgroundRequest, SetBlurBackgroundComplite>(new PersonifyParams(PersonifyParams.PersonifyStyle.Disabled));
            Assert.False(Services.AvPhone.IsBlurBackground || Services.AvPhone.ImageBackground != null);
        }

        [Fact]
        public void The_saved_picture_is_applied_once_the_phone_is_ready()
        {
            Services.GlobalConfig.Update("ImageBackground", "Images/Backgrounds/Background1.png");
            var tracking = new PhoneStateTrackingActivity(Services);
            tracking.Execute(null);
            Activate();
            Until(() => Services.AvPhone.ImageBackground == "Images/Backgrounds/Background1.png");
            Assert.Equal("image Images/Backgrounds/Background1.png", ((StandInMediaControls)StandInMediaEngine.Find(Services.AvPhone.MEInstanceID).Endpoint.MediaControls).BackgroundEffect);
            tracking.Dispose();
        }
    }
}
