using System;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Activities.SettingsActivities;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Licensing;
using RenlaVik.ConX.Settings.Utils;
using Xunit;

namespace RenlaVik.ConX.Tests.Activities
{
    /// <summary>The requests of the settings, background and support panels.</summary>
    public class SettingsActivityTests : ActivityTestBase
    {
        [Fact]
        public void Sip_registration_registers_with_the_stored_address_and_is_disabled_again()
        {
            Activate();
            Settings["SIPAddressOfRecord"] = "sip:ann@conx.example.org";
            Settings["SIPRegistrarUser"] = "ann";

            var provisioned = ProvisioningDataHelper.GetProvisionDataFromSettings(Services.GlobalConfig, false);
            Assert.Null(Request<RegistrationRequest, RegistrationComplite>(provisioned).Exception);
            Assert.True(Services.AvPhone.IsRegistered());

            Assert.Null(Request<DisableRegistrationRequest, DisableRegistrationComplite>(null).Exception);
            Until(() => Services.AvPhone.RegistrationState == PhoneRegistrationState.Disabled);
        }

        [Fact]
        public void Device_and_audio_settings_reach_the_phone()
        {
            Activate();
            var speaker = Services.AvPhone.AudioOutputDevices[0];
            Assert.Same(speaker, Request<SetPreferredAudioOutputDeviceRequest, SetPreferredAudioOutputDeviceComplite>(speaker).Data);
            Assert.Equal(speaker.Name, Services.AvPhone.GetPreferredDevice(DeviceType.AudioOutput).Name);

            Assert.Equal(40, Request<SetAudioInputVolumeRequest, SetAudioInputVolumeComplite>(40).Data);
            Assert.Equal(60, Request<SetAudioOutputVolumeRequest, SetAudioOutputVolumeComplite>(60).Data);
            // The same volume again is not written, but still completes.
            Assert.Equal(60, Request<SetAudioOutputVolumeRequest, SetAudioOutputVolumeComplite>(60).Data);
            Assert.Equal(new[] { 40, 60 }, new[] { Services.AvPhone.AudioInputVolume, Services.AvPhone.AudioOutputVolume });

            Request<TurnMicrophoneAutoControlRequest, TurnMicrophoneAutoControlComplite>(true);
            Request<TurnEchoCancelationRequest, TurnEchoCancelationComplite>(false);
            Assert.True(Services.AvPhone.MicrophoneGainControl);
            Assert.False(Services.AvPhone.AcousticEchoCancellation);
        }

        [Fact]
        public void Background_effects_best_effort_and_transport_reach_the_phone()
        {
            Activate();
            Request<SetBlurBackgroundRequest, SetBlurBackgroundComplite>(new PersonifyParams(PersonifyParams.PersonifyStyle.Blur));
            Assert.True(Services.AvPhone.IsBlurBackground);
            Request<SetBlurBackgroundRequest, SetBlurBackgroundComplite>(new PersonifyParams(PersonifyParams.PersonifyStyle.ImageBackgroung, "Images/Backgrounds/Background1.png"));
            Assert.Equal("Images/Backgrounds/Background1.png", Services.AvPhone.ImageBackground);
            Request<SetBlurBackgroundRequest, SetBlurBackgroundComplite>(new PersonifyParams(PersonifyParams.PersonifyStyle.Disabled));
            Assert.False(Services.AvPhone.IsBlurBackground || Services.AvPhone.ImageBackground != null);

            // The test video stopped, as the settings panel stops it on leaving.
            var stopped = (TestVideoActivityResult)Request<TestVideoRequest, TestVideoComplite>(new TestVideoActivityParams("SettingsVideoTargetKey")).Data;
            Assert.Equal("SettingsVideoTargetKey", stopped.TargetKey);

            Request<TurnBestEffortsRequest, TurnBestEffortsComplite>(true);
            Assert.True(Services.AvPhone.BestEffort);
            ICompliteParams transport = null;
            Action<ICompliteParams> done = p => transport = p;
            SetTransportProtocolComplete.SubscribeTo(done);
            SetTransportProtocolRequest.PublishRequest(PhoneSipTransport.Tcp);
            Until(() => transport != null);
            Assert.Equal(PhoneSipTransport.Tcp, Services.AvPhone.SipTransport);
            SetTransportProtocolComplete.UnsubscribeFrom(done);
        }

        [Fact]
        public void A_licence_key_is_refused_by_the_licence_server_and_recalled()
        {
            ICompliteParams submitted = null;
            Action<ICompliteParams> done = p => submitted = p;
            SubmitLicenseKeyComplite.SubscribeTo(done);
            SubmitLicenseKeyRequest.PublishRequest("CONX-1234-5678");
            Until(() => submitted != null);
            var refusal = (IValidationInfo)submitted.Data;
            Assert.Equal(LicenseStatus.Invalid, refusal.Status);
            Assert.Equal(refusal.Description, submitted.Exception.Message);
            Assert.False(Services.LicensingService.ValidationInfo.IsValid);
            SubmitLicenseKeyComplite.UnsubscribeFrom(done);

            Assert.Null(Request<RecallLicenseKeyRequest, RecallLicenseKeyComplite>(null).Exception);
            Assert.False(Services.LicensingService.ValidationInfo.IsValid);
        }

        [Fact]
        public void Feedback_goes_through_customer_support()
        {
            Activate();
            var feedback = new SendFeedbackActivityParams("Ann", "ann@example.org", "no sound " + Guid.NewGuid(), false, "Audio");
            Assert.Equal(true, Request<SendFeedbackRequest, SendFeedbackComplite>(feedback).Data);
        }
    }
}
