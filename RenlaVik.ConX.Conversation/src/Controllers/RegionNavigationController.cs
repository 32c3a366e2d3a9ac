/*
 * Keeps the conversation window's Prism regions and helper windows in step with the phone. The
 * constructor fills the keypad, layout control and toolbar regions, choosing the last two by phone
 * mode, and creates the outliner factory and the PiP and statistics window services. It does not
 * subscribe anything, so SubscribeSelf must be called before any handler runs. Each request or
 * event handler then picks a view name and navigates a region, shows or closes a window, or
 * replaces the outliner. Every video sink change goes through RequestNavigateToVideoSinkRegion,
 * which skips a view already shown. Dispose closes the windows and outliner, detaches the handlers
 * and resets every region it touches to DummyView.
 */
using System.Linq;
using System.Windows.Threading;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Conversation.ViewModels;
using MediaEngineLib;
using static RenlaVik.ConX.Model.WinAPI.UnsafeNativeMethods;
using Requests = RenlaVik.ConX.Infrastructure.Requests;

namespace RenlaVik.ConX.Conversation.Controllers
{
    partial class RegionNavigationController : IWmController, IEventSubscriber, System.IDisposable
    {
        private Prism.Regions.IRegionManager              _regionManager;
        private Services.OutlinerFactory                  _outlinerFactory;
        private Model.DataSharing.ISharedObjectOutliner   _soOutliner;
        private Services.DesktopPipWindowService          _pipWindowService;
        private Services.StatisticWindowService           _statisticWindowService;
        private Model.Config.IGlobalConfigService         _config;
        private Model.ILogger                             _logger;
        /// <summary>
        /// Set only in the navigation callback of RequestNavigateToVideoSinkRegion, so it names the
        /// view the region last reported. While it is empty, every sink request navigates.
        /// </summary>
        private string                                    _currentVideoSinkView = string.Empty;
        /// <summary>
        /// Last layout chosen by the side-by-side or PiP request. While it is empty,
        /// GetIncomingDataSharingSinkView falls back to the PiP layout.
        /// </summary>
        private string                                    _currentDataSharingSinkView = string.Empty;

        private WellKnownServices _services;
        /// <summary>
        /// Set once at the end of Dispose, so a second Dispose call does nothing.
        /// </summary>
        private bool Disposed;

        public RegionNavigationController( WellKnownServices services )
        {
            _services       = services;
            _regionManager  = services.RegionManager;
            // _phone has to be assigned before the navigation calls below, because
            // GetLayoutControlView and GetConversationToolbarView both read _phone.Mode.
            _phone          = services.AvPhone; 
            _config         = services.GlobalConfig;
            _logger         = services.Logger;

            // Setup default views.
            _regionManager.RequestNavigate ( "KeypadRegion",                new System.Uri("DTMFKeypadView", System.UriKind.Relative ) );
            _regionManager.RequestNavigate ( "ConversationLayoutControlRegion",    new System.Uri( GetLayoutControlView(), System.UriKind.Relative ) );
            _regionManager.RequestNavigate ( "ConversationToolbarRegion",   new System.Uri( GetConversationToolbarView(), System.UriKind.Relative ) );
            
            _outlinerFactory            = new Services.OutlinerFactory( services );
            _pipWindowService           = new Services.DesktopPipWindowService( _config, _logger );
            _statisticWindowService     = new Services.StatisticWindowService(_config, _logger);
            // Stores the PiP service on the shared services object, so other code gets this same
            // instance.
            services.PipWindowService   = _pipWindowService;
        }

        // ------------------------------------------------------------
        public void Dispose()
        {
            if( !Disposed )
            {
                _statisticWindowService?.Close();
                _statisticWindowService = null;

                // Disposing the outliner here keeps an outgoing share's outliner from outliving
                // the controller.
                _soOutliner?.Dispose(); 
                _soOutliner = null;

                _pipWindowService?.Close( null ); 
                _pipWindowService = null;

                _statisticWindowService = null;

                // Handlers are detached before the regions are reset, so later requests and events
                // no longer reach this instance.
                UnsubscribeSelf();
                
                // Resets the layout control, video sink, toolbar, keypad, annotation toolbar and
                // both HID popup regions to DummyView.
                _regionManager.RequestNavigate( "ConversationLayoutControlRegion",       new System.Uri( "DummyView", System.UriKind.Relative ) ); 
                _regionManager.RequestNavigate ( "VideoSinkRegion",         new System.Uri( "DummyView", System.UriKind.Relative ) ); 
                _regionManager.RequestNavigate ( "ConversationToolbarRegion",      new System.Uri( "DummyView", System.UriKind.Relative ) );
                _regionManager.RequestNavigate ( "KeypadRegion",            new System.Uri( "DummyView", System.UriKind.Relative ) ); 
                _regionManager.RequestNavigate ( "AnotationToolBarRegion",  new System.Uri( "DummyView", System.UriKind.Relative ) ); 
                _regionManager.RequestNavigate ( "HidSettingsConversationRegion", new System.Uri( "DummyView", System.UriKind.Relative ) ); 
                _regionManager.RequestNavigate ( "NewHIDPopupConversationRegion", new System.Uri( "DummyView", System.UriKind.Relative ) ); 


                Disposed = true;
            }
        }

        public void SubscribeSelf()
        {
            // Detaching everything first means a repeated call removes the current subscriptions
            // before adding them again.
            UnsubscribeSelf();

            // Subscribe methods that receive request to navigate different video sink views.
            Requests.Conversation_SwitchToDataSharingSideBySideLayout.SubscribeTo( OnRequest_SwitchToDataSharingSideBySideLayout, Prism.Events.ThreadOption.UIThread );
            Requests.Conversation_SwitchToDataSharingPipLayout.SubscribeTo( OnRequest_SwitchToDataSharingPipLayout, Prism.Events.ThreadOption.UIThread );

            Requests.DesktopPip_ShowVideo.SubscribeTo( OnRequest_DesktopPipShowVideo, Prism.Events.ThreadOption.UIThread );
            Requests.DesktopPip_Close.SubscribeTo( OnRequest_DesktopPipClose, Prism.Events.ThreadOption.UIThread );

            Requests.HIDSettings_Turn.SubscribeTo( OnRequest_HIDSettingsTurn, Prism.Events.ThreadOption.UIThread );
            Requests.NewHIDPopup_Turn.SubscribeTo( OnRequest_NewHIDPopup_Turn, Prism.Events.ThreadOption.UIThread );
            Requests.StatisticShow.SubscribeTo( OnRequest_StatisticShow, Prism.Events.ThreadOption.UIThread );

            // Subscribe methods that listen events from phone and updates the UI layout.
            RenlaVik.ConX.Infrastructure.Events.OutgoingDataSharingStarted.SubscribeTo( OnEvent_OutgoingDataSharingStarted, Prism.Events.ThreadOption.UIThread );
            RenlaVik.ConX.Infrastructure.Events.OutgoingDataSharingStopping.SubscribeTo(OnEvent_OutgoingDataSharingStopping, Prism.Events.ThreadOption.UIThread);
            RenlaVik.ConX.Infrastructure.Events.OutgoingDataSharingStopped.SubscribeTo( OnEvent_OutgoingDataSharingStopped, Prism.Events.ThreadOption.UIThread );
            RenlaVik.ConX.Infrastructure.Events.IncomingDataSharingStarted.SubscribeTo( OnEvent_IncomingDataSharingStarted, Prism.Events.ThreadOption.UIThread );
            RenlaVik.ConX.Infrastructure.Events.IncomingDataSharingStopped.SubscribeTo( OnEvent_IncomingDataSharingStopped, Prism.Events.ThreadOption.UIThread );
            RenlaVik.ConX.Infrastructure.Events.DataSharingTargetChanged.SubscribeTo( OnEvent_DataSharingTargetChanged, Prism.Events.ThreadOption.UIThread );
            RenlaVik.ConX.Infrastructure.Events.ConversationStateExChanged.SubscribeTo( OnEvent_ConversationStateExChanged, Prism.Events.ThreadOption.UIThread );
            Infrastructure.Events.ShellWindowActivated.SubscribeTo(OnEvent_ShellWindowActivated, Prism.Events.ThreadOption.UIThread);
            RenlaVik.ConX.Infrastructure.Events.SinkViewModelChanged.SubscribeTo(OnEvent_SinkViewModelChanged, Prism.Events.ThreadOption.UIThread);
        }

        /// <summary>
        /// Detaches each of the sixteen handlers that SubscribeSelf attaches, the seven requests
        /// and nine events, one for one.
        /// </summary>
        public void UnsubscribeSelf()
        {
            Requests.Conversation_SwitchToDataSharingSideBySideLayout.UnsubscribeFrom( OnRequest_SwitchToDataSharingSideBySideLayout );
            Requests.Conversation_SwitchToDataSharingPipLayout.UnsubscribeFrom( OnRequest_SwitchToDataSharingPipLayout);
            Requests.DesktopPip_ShowVideo.UnsubscribeFrom( OnRequest_DesktopPipShowVideo );
            Requests.DesktopPip_Close.UnsubscribeFrom( OnRequest_DesktopPipClose );
            Requests.HIDSettings_Turn.UnsubscribeFrom( OnRequest_HIDSettingsTurn );
            Requests.NewHIDPopup_Turn.UnsubscribeFrom( OnRequest_NewHIDPopup_Turn );
            Requests.StatisticShow.UnsubscribeFrom( OnRequest_StatisticShow );

            RenlaVik.ConX.Infrastructure.Events.OutgoingDataSharingStarted.UnsubscribeFrom( OnEvent_OutgoingDataSharingStarted );
            RenlaVik.ConX.Infrastructure.Events.OutgoingDataSharingStopping.UnsubscribeFrom(OnEvent_OutgoingDataSharingStopping);
            RenlaVik.ConX.Infrastructure.Events.OutgoingDataSharingStopped.UnsubscribeFrom( OnEvent_OutgoingDataSharingStopped );
            RenlaVik.ConX.Infrastructure.Events.IncomingDataSharingStarted.UnsubscribeFrom( OnEvent_IncomingDataSharingStarted );
            RenlaVik.ConX.Infrastructure.Events.IncomingDataSharingStopped.UnsubscribeFrom( OnEvent_IncomingDataSharingStopped );
            RenlaVik.ConX.Infrastructure.Events.DataSharingTargetChanged.UnsubscribeFrom( OnEvent_DataSharingTargetChanged );
            RenlaVik.ConX.Infrastructure.Events.ConversationStateExChanged.UnsubscribeFrom( OnEvent_ConversationStateExChanged );
            Infrastructure.Events.ShellWindowActivated.UnsubscribeFrom(OnEvent_ShellWindowActivated);
            Infrastructure.Events.SinkViewModelChanged.UnsubscribeFrom(OnEvent_SinkViewModelChanged);
        }

        // -----------------------------------
        private string GetVideoSinkView()
        {
            // The checks run in priority order. ShareAndView mode wins, then a missing
            // conversation gives DummyView, then a call without incoming video gives
            // AudioSinkView. For example, a normal-mode call whose HasInVideo is false gets
            // "AudioSinkView". Only a call with incoming video keeps VideoSinkView.
            var view = "VideoSinkView";

            if( _phone.Mode == Model.PhoneMode.ShareAndView )
                view = "SharingStateSinkView";
            else if( _phone.ActiveConversation == null )
                view = "DummyView";
            else if( !_phone.ActiveConversation.HasInVideo )
                view = "AudioSinkView";
            
            
            return view;
        }

        /// <summary>
        /// False when the service is null, which is the case after Dispose.
        /// </summary>
        private bool IsDesktopPipWindowVisibility => _pipWindowService != null && _pipWindowService.IsVisible;

        private string GetConversationToolbarView()
        {
            // Every mode except ShareAndView gets the video toolbar.
            if ( _phone.Mode != Model.PhoneMode.ShareAndView )
                return "VideoConversationToolbarView";
            return "ShareScreenConversationToolbarView";
        }

        private string GetLayoutControlView()
        {
            if (_phone.Mode != Model.PhoneMode.ShareAndView)
                return "VideoConversationLayoutControlView";
            return "ShareScreenConversationLayoutControlView";
        }

        private string GetIncomingDataSharingSinkView()
        {
            // Expects an active conversation. With incoming video and no layout chosen yet, the
            // result is "DataSharingPipVideoSinkView". After a side-by-side request it is
            // "DataSharingSideBySideVideoSinkView". Without incoming video, the result is
            // "DataSharingOnlySinkView" whatever layout was chosen.
            if( _phone.ActiveConversation.HasInVideo )
                return string.IsNullOrEmpty( _currentDataSharingSinkView ) ? "DataSharingPipVideoSinkView" : _currentDataSharingSinkView;
            return "DataSharingOnlySinkView";
        }

        // ------------------------------------------------------------
        private void OnRequest_DesktopPipShowVideo( System.Tuple<object,bool> param )
        {
            // Item1 is cast with as, so a value of any other type reaches Show as null. Item2 is
            // passed through unchanged.
            if( _phone?.ActiveConversation == null || _phone.ActiveConversation.State == Model.ConversationState.Connecting )
                return; // prevent to show PiP window when call ringing 
            
            // Because of the PIP window on desktop is show/Hide by ConversationModule which does not know when the shell window is being dragged.
            // We move this piece of code here to make the shell window less flicking during dragging. 
            if ( _services.ShellWindowInfoService.IsShellWindowActive )
            {
                // While the shell window is active, a show request closes the PiP window instead
                // of showing it.
                _pipWindowService?.Close( null );
                return;
            }

            // A PiP window that is already visible is left alone, so repeated show requests don't
            // call Show again.
            if ( !_pipWindowService.IsVisible )
                _pipWindowService.Show( param.Item1 as Model.IAvD3DTexture, param.Item2 );
        }

        private void OnRequest_DesktopPipClose( object o )
        {
            _pipWindowService?.Close( o );
        }


        private void OnRequest_StatisticShow(object o)
        {
            _statisticWindowService?.Show();
        }

        private void OnRequest_HIDSettingsTurn(bool isOn)
        {
            if (isOn)
                _regionManager.RequestNavigate("HidSettingsConversationRegion", new System.Uri("HIDSettingsView", System.UriKind.Relative));
            else
                _regionManager.RequestNavigate("HidSettingsConversationRegion", new System.Uri("DummyView", System.UriKind.Relative));
        }

        private void OnRequest_NewHIDPopup_Turn(System.Tuple<bool, string> requestParams)
        {
            // The HID name goes into the "HIDName" navigation parameter. It is only sent when the
            // popup is shown, not when the region is reset to DummyView.
            var navigationParameters = new Prism.Regions.NavigationParameters
            {
                { "HIDName", requestParams.Item2 }
            };

            if (requestParams.Item1)
            {
                _regionManager.RequestNavigate("NewHIDPopupConversationRegion", new System.Uri("NewHIDPopupView", System.UriKind.Relative), navigationParameters);
            }
            else
            {
                _regionManager.RequestNavigate("NewHIDPopupConversationRegion", new System.Uri("DummyView", System.UriKind.Relative));
            }
        }
        // ------------------------------------------------------------
        private void OnRequest_SwitchToDataSharingSideBySideLayout( object o )
        {
            // The assignment inside the argument records the chosen layout and navigates in one
            // step. Later incoming-share and established-call handling reuses it through
            // GetIncomingDataSharingSinkView.
            RequestNavigateToVideoSinkRegion( _currentDataSharingSinkView = "DataSharingSideBySideVideoSinkView" );
        }
    
        private void OnRequest_SwitchToDataSharingPipLayout( object o )
        {            
            RequestNavigateToVideoSinkRegion( _currentDataSharingSinkView = "DataSharingPipVideoSinkView" );
        }

        private void OnEvent_ShellWindowActivated( object o )
        {
            // Publishes a close request instead of closing directly. The request comes back to
            // OnRequest_DesktopPipClose on this controller.
            Requests.DesktopPip_Close.PublishRequest( null );
        }

        // ------------------------------------------------------------
        private void OnEvent_OutgoingDataSharingStarted( object o )
        {
            // A null payload leaves the current outliner in place.
            if( o == null )
                return;

            // The previous outliner is disposed before a new one is made, so only one is kept at a
            // time.
            _soOutliner?.Dispose();
            try
            {
                // The payload is cast with as, so a payload that is not an ITarget reaches the
                // factory as null. Exceptions from creating or opening the outliner are logged and
                // not rethrown.
                _soOutliner = _outlinerFactory?.NewOutlinerForTarget( o as Model.DataSharing.ITarget );
                _soOutliner.Open( null ); 
            } 
            catch( System.Exception ex )
            {
                _logger.Exception( ex );
            }
        }
        
        /// <summary>
        /// The argument is ignored. Setting the field to null lets the second of the Stopping and
        /// Stopped events find nothing to dispose.
        /// </summary>
        private void CloseOutliner( object o )
        {
            _soOutliner?.Dispose(); 
            _soOutliner = null;
        }

        private void OnEvent_OutgoingDataSharingStopping( object o )
        {
            CloseOutliner(o);
        }

        private void OnEvent_OutgoingDataSharingStopped( object o )
        {
            CloseOutliner( o );
        }

        private void OnEvent_DataSharingTargetChanged( Model.DataSharingTargetChangedEventArgs args )
        {
            if( args == null )
                return;
            _soOutliner?.Dispose();
            // Replaces the outliner with one for args.NewTarget. This handler has no try/catch
            // around the factory and Open calls.
            _soOutliner = _outlinerFactory?.NewOutlinerForTarget( args.NewTarget );
            _soOutliner.Open( null );
        }

        private void OnEvent_SinkViewModelChanged(string wellKnownViewModel)
        {
            // Any sink view model change, whatever its argument, asks for the default video
            // layout.
            Requests.Conversation_TurnOnDefaultVideoLayout.PublishRequest( null );
        }

        private void OnEvent_ConversationStateExChanged( Model.IAvConversation c )
        {
            // Only an established call, on hold or not, passes this guard.
            if( c.StateEx != Model.ConversationStateEx.EstablishedEx && c.StateEx != Model.ConversationStateEx.EstablishedOnHoldEx )
                return; // we do not care other states in this method right now since this method is basically to respond what is video sink view.
                        
            // Forcing the video sink view to update after receiving state change to OnCall.
            RequestNavigateToVideoSinkRegion( Model.AvConversationExtension.HasIncomingDataSharing( c ) ? GetIncomingDataSharingSinkView() : GetVideoSinkView() );

            if ( c.StateEx == Model.ConversationStateEx.EstablishedOnHoldEx )
            {
                // For a call on hold, HoldStateView is requested after the sink view, so it is the
                // last navigation sent.
                RequestNavigateToVideoSinkRegion( "HoldStateView" );
            }
        }

        private void OnEvent_IncomingDataSharingStarted( object o )
        {
            RequestNavigateToVideoSinkRegion( GetIncomingDataSharingSinkView() );
        }

        private void OnEvent_IncomingDataSharingStopped( object o )
        {
            // When the incoming share ends, the sink goes back to the view GetVideoSinkView
            // chooses for the current phone state.
            RequestNavigateToVideoSinkRegion( GetVideoSinkView() );
        }

        /// <summary>
        /// Navigates the video sink region to the given view unless it is already shown.
        /// </summary>
        /// <param name="sinkView">View of the type to show</param>
        private void RequestNavigateToVideoSinkRegion( string sinkView )
        {
            // For example, when the region last reported "AudioSinkView", another "AudioSinkView"
            // request returns here. Because the field only changes in the callback, two different
            // requests in a row both navigate.
            if( !string.IsNullOrEmpty( _currentVideoSinkView ) && _currentVideoSinkView == sinkView )
                return; // do not navigate if _currentVideoSinkView is not different from the new request.

            _regionManager.RequestNavigate( "VideoSinkRegion", new System.Uri( sinkView, System.UriKind.Relative ),
                ( Prism.Regions.NavigationResult nr ) =>
                {
                    // Records the URI taken from the navigation result's context, not the sinkView
                    // argument.
                    _currentVideoSinkView = nr.Context.Uri.OriginalString;
                } );
        }
    }
}
