using RenlaVik.ConX.Activities.SettingsActivities;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Activities
{
    /// <summary>
    /// The background panel's request, published as its view model publishes it (the panel lists
    /// its pictures with WPF images, which Mono cannot load). The settings pages' requests are
    /// tested through their view models (Settings).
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
    }
}
