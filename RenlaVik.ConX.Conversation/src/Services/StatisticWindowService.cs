using System;
using Microsoft.Practices.ServiceLocation;
using Prism.Regions;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Conversation.Views;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;

namespace RenlaVik.ConX.Conversation.Services
{
	/// <summary>
	/// Opens the call statistics window (one at a time) and closes it.
	/// </summary>
	public class StatisticWindowService
	{
		private readonly IGlobalConfigService _config;
		private readonly ILogger _logger;
		private StatisticView _window;

		public StatisticWindowService(IGlobalConfigService config, ILogger logger)
		{
			_config = config;
			_logger = logger;
		}

		public bool IsVisible
		{
			get { return _window != null && _window.IsVisible; }
		}

		/// <summary>
		/// Shows the window, made anew once the last one was closed, and brings it forward.
		/// </summary>
		public void Show()
		{
			try
			{
				if (_window == null || _window.IsClosing)
				{
					var viewModel = ServiceLocator.Current.GetInstance<INavigationAware>("StatisticViewModel");
					_window = new StatisticView(viewModel);
					(viewModel as StatisticViewModel)?.Activate();
				}
				_window.Show();
				_window.Activate();
			}
			catch (Exception ex)
			{
				_logger?.Exception(ex);
			}
		}

		public void Close()
		{
			if (_window != null && !_window.IsClosing)
				_window.Close();
			_window = null;
		}
	}
}
