using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using System.Windows;
using RenlaVik.ConX.Infrastructure;
using Prism.Commands;
using Microsoft.Practices.ServiceLocation;
using Prism.Regions;
using System.Windows.Controls;
using System.Windows.Media;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Conversation.ViewModels.AnotationToolsViewModels;
using RenlaVik.ConX.Conversation.Services;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Requests;
using System.Windows.Input;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// This is the ViewModel for the Anotation tool bar. Shows the active tool that is selected by the
    /// user and contains all the tools
    /// </summary>
    [Export("AnotationToolBarViewModel", typeof(INavigationAware))]
    public class AnotationToolBarViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        #region Members

        /// <summary>
        /// This holds the selected tool. Default is none
        ///</summary>
        private IAnotationCanvasTool _activeTool;

        /// <summary>
        /// Holds the color selector with all selected properties/methods
        ///</summary>
        private ColorSelectorViewModel _colorSelector;

        /// <summary>
        /// Holds the anotation canvas for active drawings
        ///</summary>
        private AnotationCanvasViewModel _activeAnotationCanvas;

        /// <summary>
        /// Holds the window with the color selector
        ///</summary>
        private Window _drawingWindow;
        #endregion

        #region Properties
        /// <summary>
        /// ServiceLocator service exported as metadata
        /// </summary>
        [Import("Services")]
        public WellKnownServices WellKnownServices
        {
            get; set;
        }

        /// <summary>
        /// The window of this view
        /// </summary>
        public Window DrawingWindow
        {
            get
            {
                return _drawingWindow;
            }
            set
            {
                SetProperty(ref _drawingWindow, value);
            }
        }

        /// <summary>
        /// Color selector access for the view
        /// </summary>
        public ColorSelectorViewModel ColorSelector
        {
            get
            {
                return _colorSelector;
            }
        }

        /// <summary>
        /// Bool for UnDo Element availability. Used to vanish the undo button
        /// </summary>
        private bool _isUnDoButtonEnabled;

        /// <summary>
        /// Bool for UnDo Element availability. Used to vanish the undo button
        /// </summary>
        public bool IsUnDoButtonEnabled
        {
            get { return _isUnDoButtonEnabled; }
            set { SetProperty(ref _isUnDoButtonEnabled, value); }
        }

        /// <summary>
        /// Bool for ReDo Element availability. Used to vanish the redo button
        /// </summary>
        private bool _isReDoButtonEnabled;

        /// <summary>
        /// Bool for ReDo Element availability. Used to vanish the redo button
        /// </summary>
        public bool IsReDoButtonEnabled
        {
            get { return _isReDoButtonEnabled; }
            set { SetProperty(ref _isReDoButtonEnabled, value); }
        }

        /// <summary>
        /// Bool for ClearAll button availability.
        /// </summary>
        private bool _isClearAllButtonEnabled;

        /// <summary>
        /// Bool for ClearAll button availability.
        /// </summary>
        public bool IsClearAllButtonEnabled
        {
            get { return _isClearAllButtonEnabled; }
            set { SetProperty(ref _isClearAllButtonEnabled, value); }
        }

        /// <summary>
        /// Save the window content to an image file
        /// </summary>
        public DelegateCommand SaveCommand
        {
            get;
        }

        /// <summary>
        /// Send command
        /// </summary>
        public DelegateCommand SendCommand
        {
            get;
        }

        /// <summary>
        /// Undo 
        /// </summary>
        public DelegateCommand UnDoCommand
        {
            get;
        }

        /// <summary>
        /// Redo 
        /// </summary>
        public DelegateCommand ReDoCommand
        {
            get;
        }

        /// <summary>
        /// Erase all drawings
        /// </summary>
        public DelegateCommand ClearAllCommand
        {
            get;
        }

        /// <summary>
        /// Selects the active tool by its key
        /// </summary>
        public DelegateCommand<object> SetActiveTool
        {
            get;
        }
        #endregion

        #region Constructor + Destructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public AnotationToolBarViewModel()
        {
            // Create the commands
            SetActiveTool = new DelegateCommand<object>(OnCommand_SetActiveTool);
            UnDoCommand = new DelegateCommand(OnCommand_UnDo);
            ReDoCommand = new DelegateCommand(OnCommand_ReDo);
            ClearAllCommand = new DelegateCommand(OnCommand_ClearAll);
            SaveCommand = new DelegateCommand(OnCommand_Save);
            SendCommand = new DelegateCommand(OnCommand_Send);

// Get AnotationCanvasViewModel
            var canvasViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("AnotationCanvasViewModel");
            // Everything below and Dispose use _activeAnotationCanvas without a null check, so the
            // located instance must be an AnotationCanvasViewModel or construction fails at the
            // event hookups.
            _activeAnotationCanvas = canvasViewModel as AnotationCanvasViewModel;

            // No tool selected at this point
            _activeTool = null;

            // Get the color selector
            var colorSelectorVM = ServiceLocator.Current.GetInstance<INavigationAware>("ColorSelectorViewModel");
            // Cleanup sets SelectedColor on this without a null check, so the located instance
            // must be a ColorSelectorViewModel.
            _colorSelector = colorSelectorVM as ColorSelectorViewModel;

            // Keys must match the command parameters bound in the view; an unknown key or a
            // non-string parameter is ignored by OnCommand_SetActiveTool.
            _toolInitActions = new Dictionary<string, Action>
            {
                { "Cursor", InitCursor },
                { "Pencil", InitPencil },
                { "Highlight", InitHighlight },
                { "Text", InitText }
            };

            // Init Undo/Redo
            _activeAnotationCanvas.UnDoListHasElements += UpdateUnDoEnabled;
            // These canvas handlers stay attached through OnDisappearing and Activate, because
            // Cleanup leaves them alone; only Dispose removes them.
            _activeAnotationCanvas.ReDoListHasElements += UpdateReDoEnabled;
            _activeAnotationCanvas.HasDrawedElements += UpdateClearAlEnabled;
        }

        /// <summary>
        /// Dispose The Class. Unsubscribe from undo/redo
        /// </summary>
        ~AnotationToolBarViewModel()
        {
            // release unmanaged resources
            Dispose(false);
        }
        #endregion

        #region NavigationAware

        /// <summary>
        /// Is called if view is activated by defined Region
        /// </summary>
        public virtual void Activate()
        {
            Initialize();
        }
        #endregion

        #region Dispose

        /// <summary>
        /// dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The finalizer and Dispose share this path; the Disposed flag makes any call after
            // the first completed one do nothing.
            if (!Disposed)
            {
                _activeAnotationCanvas.UnDoListHasElements -= UpdateUnDoEnabled;
                _activeAnotationCanvas.ReDoListHasElements -= UpdateReDoEnabled;
                _activeAnotationCanvas.HasDrawedElements -= UpdateClearAlEnabled;
                Cleanup();
                Disposed = true;
            }
        }
        #endregion // Dispose
        #region NavigationAware Impl. (ObserableObject can handle NC, ViewName /parameter is defined per export [default])

        /// <summary>
        /// Is called after navigation to the view
        /// Activates the view model for the given navigation context
        /// </summary>
        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        /// <summary>
        /// Is called if active view is changing. cleanup
        /// </summary>
        public override void OnDisappearing()
        {
            Cleanup();
        }
        #endregion // NavigationAware Impl

        #region IEventSubscriber

        /// <summary>
        /// Subscribe from Events
        /// </summary>
        public virtual void SubscribeSelf()
        {
        }

        /// <summary>
        /// Unsubscribe from Events
        /// </summary>
        public virtual void UnsubscribeSelf()
        {
        }
        #endregion // IEventSubscriber

        #region Assistants
        /// <summary>
        /// Cleanup before changing. Reset Tool Button
        /// </summary>
        private void Cleanup()
        {
            UnsubscribeSelf();
            // The current tool is deactivated before the reference is dropped, and the color goes
            // back to the default, so the next activation starts with no tool and the default
            // color.
            _activeTool?.DeactivateTool();
            _activeTool = null;
            _colorSelector.SelectedColor = ColorSelectorViewModel.DefaultColor;
        }

        /// <summary>
        /// Initialize Object
        /// </summary>
        private void Initialize()
        {
            // Cleanup runs first so that reactivating the view never keeps a tool or color chosen
            // earlier.
            Cleanup();
            SubscribeSelf();
        }

        /// <summary>
        /// Get Access to the ActiveContainer
        /// </summary>
        public AnotationCanvasViewModel ActiveAnotationCanvas
        {
            get
            {
                return _activeAnotationCanvas;
            }
        }

        /// <summary>
        /// Change the state of Undo Button
        /// </summary>
        private void UpdateUnDoEnabled(object sender, bool value)
        {
            IsUnDoButtonEnabled = value;
        }

        /// <summary>
        /// Change the state of Redo Button
        /// </summary>
        private void UpdateReDoEnabled(object sender, bool value)
        {
            IsReDoButtonEnabled = value;
        }

        /// <summary>
        /// Change the state of ClearAll Button
        /// </summary>
        private void UpdateClearAlEnabled(object sender, bool e)
        {
            IsClearAllButtonEnabled = e;
        }
        #endregion

        #region Active Tool Handling

        IDictionary<string, Action> _toolInitActions;

        /// <summary>
        /// Command to set a tool as active
        /// </summary>
        private void OnCommand_SetActiveTool(object o)
        {
            var key = o as string;
            if (key != null)
            {
                Action toolInit = null;
                // A key that maps to null is treated like a missing key.
                if (_toolInitActions.TryGetValue(key, out toolInit) && toolInit != null)
                {
                    toolInit.Invoke();
                }
            }
        }

        /// <summary>
        /// Delegated command: Undo the last action. Delegates to current canvas
        /// </summary>
        private void OnCommand_UnDo()
        {
            ActiveAnotationCanvas.UnDo();
        }

        /// <summary>
        /// Delegated command: ReDo the last action. Delegates to current canvas
        /// </summary>
        private void OnCommand_ReDo()
        {
            ActiveAnotationCanvas.ReDo();
        }

        /// <summary>
        /// Delegated command: Clear all GR Elements. Delegates to current canvas
        /// </summary>
        private void OnCommand_ClearAll()
        {
            ActiveAnotationCanvas.OnClearAll();
        }

        /// <summary>
        /// Save a screenshot of the drawing window to a png or jpeg file
        /// </summary>
        private void OnCommand_Save()
        {
            // Saving does nothing until the view has assigned its window.
            if (DrawingWindow == null)
            {
                return;
            }

            DpiHelper dpiHelper = new DpiHelper();

            //Get Content Location
            var wih = new System.Windows.Interop.WindowInteropHelper(DrawingWindow);
            // The window rectangle is in screen coordinates, and CopyFromScreen copies whatever is
            // visible there, including any window lying over the drawing.
            var rect = Dwm.GetWindowRect(wih.EnsureHandle());

            var bounds = new System.Drawing.Rectangle(rect.Left, rect.Top, rect.Width, rect.Height);
            var currentScreen = System.Windows.Forms.Screen.FromRectangle(bounds);

            // The capture is taken before the save dialog opens, so the dialog never shows up in
            // the image.
            var screenShot = new System.Drawing.Bitmap(bounds.Width, bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            var screenShotGraphics = System.Drawing.Graphics.FromImage(screenShot);
            screenShotGraphics.CopyFromScreen(bounds.X, bounds.Y, 0, 0, bounds.Size, System.Drawing.CopyPixelOperation.SourceCopy);

            // Get Filename
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.DefaultExt = "png";
            // The pairs are description|pattern, giving three choices. DefaultExt adds ".png" when
            // the user types a name without an extension.
            sfd.Filter = "*.png|*.png|*.jpeg|*.jpeg|*.*|*.*";
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var strgFilename = sfd.FileName;
                // Lower-casing lets "Notes.JPG" match. ".jpg" is accepted even though the filter
                // only offers ".jpeg".
                var fileExtension = System.IO.Path.GetExtension(strgFilename).ToLower();

                // save
                try
                {
                    if (fileExtension == ".jpeg" || fileExtension == ".jpg")
                    {
                        // JPEG has no alpha channel, so the ARGB capture loses its transparency
                        // here.
                        screenShot.Save(strgFilename, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else
                    {
                        // Every other extension gets PNG data. For example, "notes.bmp" chosen
                        // under "*.*" is written as a PNG.
                        screenShot.Save(strgFilename, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    // The file is shown in its folder only after Save succeeds. An exception from
                    // either step ends up in the warning below.
                    ShowInFolderService service = new ShowInFolderService();
                    service.Show(DrawingWindow, strgFilename);
                }
                catch (Exception ex)
                {
                    ShowDialog.PublishRequest(new WarningDialogOptionsEx(ex.Message, null, false));
                }
            }
        }

        /// <summary>
        /// Send command handler
        /// </summary>
        private void OnCommand_Send()
        {
        }
        #endregion

        /// <summary>
        /// Activate the cursor in Anotation Canvas. Delete any active tool
        /// </summary>
        private void InitCursor()
        {
            // _activeTool stays set here, so the next tool switch or Cleanup calls DeactivateTool
            // on the same tool a second time.
            try
            {
                // Deactivate Tool
                _activeTool?.DeactivateTool();

                // Only relevant for Cursor
                _activeAnotationCanvas.SelectedValue = null;

                // Set EditingMode To none
                _activeAnotationCanvas.EditingMode = EditingMode.None;
            }
            catch (Exception ex)
            {
                ShowDialog.PublishRequest(new WarningDialogOptionsEx(ex.Message, null, true));
            }
        }

        /// <summary>
        /// Init Text as Active Tool
        /// </summary>
        private void InitText()
        {
            try
            {
                // Deactivate Tool
                _activeTool?.DeactivateTool();

                var toolViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("TextToolViewModel");

                // Select the text tool
                _activeTool = toolViewModel as TextToolViewModel;
                // If the located instance is not a TextToolViewModel, _activeTool becomes null and
                // no tool is active after this call.
                _activeTool?.ActivateTool(_activeAnotationCanvas);
            }
            catch (Exception ex)
            {
                ShowDialog.PublishRequest(new WarningDialogOptionsEx(ex.Message, null, true));
            }
        }

        /// <summary>
        /// Init Highlighter as Active Tool
        /// </summary>
        private void InitHighlight()
        {
            try
            {
                // Deactivate Current Tool
                _activeTool?.DeactivateTool();

                // Highlighter and pencil both resolve the "PencilToolViewModel" key. Because of
                // that, size, transparency and cursor are set on every selection instead of being
                // kept from the last one. If the cast yields null, the next line throws and the
                // catch shows a warning.
                var toolViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("PencilToolViewModel") as PencilToolViewModel;

                // Size 16 and Transparancy 0.3, against the pencil's 2.0 and 1.0, are what turn
                // the shared pencil view model into a highlighter.
                toolViewModel.SelectedSize = 16;
                toolViewModel.Transparancy = 0.3f;

                // Change Cursor
                var cursor = new System.Windows.Input.Cursor(Application.GetResourceStream(new Uri("pack://application:,,,/RenlaVik.ConX.Assets;component/Resources/cursors/Marker-cursor.cur")).Stream, true);
                // The cursor is reloaded from the assets resource on every selection. If the
                // resource cannot be found, the exception is caught and shown as a warning, and
                // the previous tool stays deactivated.
                toolViewModel.Cursor = cursor;

                // Set The Active Tool
                _activeTool = toolViewModel;

                // Activate a Tool
                _activeTool?.ActivateTool(_activeAnotationCanvas);
            }
            catch (Exception ex)
            {
                ShowDialog.PublishRequest(new WarningDialogOptionsEx(ex.Message, null, true));
            }
        }

        /// <summary>
        /// Init Pencil as Active Tool
        /// </summary>
        private void InitPencil()
        {
            try
            {
                // Deactivate Tool
                _activeTool?.DeactivateTool();

                // The highlighter uses this same key and overwrites these settings, so they have
                // to be set again here each time.
                var toolViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("PencilToolViewModel") as PencilToolViewModel;

                // Select the pencil tool, set the size and the transparency
                toolViewModel.SelectedSize = 2.0;
                // A Transparancy of 1.0 is the pencil's value. The highlighter sets 0.3 on the
                // same view model.
                toolViewModel.Transparancy = 1.0f;

                // Change Cursor
                var cursor = new System.Windows.Input.Cursor(Application.GetResourceStream(new Uri("pack://application:,,,/RenlaVik.ConX.Assets;component/Resources/cursors/Pencil-cursor.cur")).Stream, true);
                toolViewModel.Cursor = cursor;

                // Set The Active Tool
                _activeTool = toolViewModel;

                // Activate a Tool
                _activeTool?.ActivateTool(_activeAnotationCanvas);
            }
            catch (Exception ex)
            {
                ShowDialog.PublishRequest(new WarningDialogOptionsEx(ex.Message, null, true));
            }
        }
    }
}
