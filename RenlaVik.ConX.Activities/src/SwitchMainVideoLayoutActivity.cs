/*
 * Turns the active conversation's main video output on or off and reports the outcome through a
 * completion event registered under one constant key. Execute returns a thread-pool task that
 * registers the event, then either completes at once for a missing or finished conversation or
 * hands the work to TurnON or TurnOFF, which run on the dispatcher. TurnOFF signals completion
 * itself with false. TurnON only installs a new texture target, and completion with true comes
 * later from Target_AttachedEvent, once the target reports it is attached. The conversation is
 * captured once in the constructor and shared by every method.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
	/// <summary>
	/// Вывод видео в большом окне
	/// </summary>
	public class SwitchMainVideoLayoutActivity : ConversationActivityBase
	{
		#region CONSTRUCTORS

		/// <summary>
		/// The conversation is read once here, so a later change of the active conversation is not
		/// followed by this activity.
		/// </summary>
		public SwitchMainVideoLayoutActivity(WellKnownServices services)
			: base(services)
		{
			_conversation = services.AvPhone.ActiveConversation;
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// Registration in Execute and every completion signal use this key, so they must stay
		/// identical.
		/// </summary>
		private const string SwitchMainVideoLayoutActivityEventKey = "SwitchMainVideoLayoutActivityEventKey";

		#endregion

		#region METHODS

		#region dispose

		~SwitchMainVideoLayoutActivity()
		{
			this.Dispose(false);
		}

		/// <summary>
		/// The Disposed check makes only the first call do work. The handler is removed from
		/// whatever target is currently main, so a late attach does not call back into a disposed
		/// activity.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!this.Disposed)
			{
				if (_conversation?.MainVideoTarget != null)
				{
					_conversation.MainVideoTarget.AttachedEvent -= this.Target_AttachedEvent;
				}
				base.Dispose(disposing);
			}
		}
		#endregion

#region executions

		/// <summary>
		/// The debug lines here bracket only the setup, because the real work runs later inside the
		/// returned task.
		/// </summary>
		public override Task Execute(object param, Action<Exception, object> onComplete = null)
		{
			var info = param as VideoLayoutInfo;
			_services.Logger.Debug("SwitchMainVideoLayoutActivity.Execute() Begin");
			if (info == null)
			{
				_services.Logger.Warning("SwitchMainVideoLayoutActivity.Execute info == null");
			}
			_services.Logger.Debug("SwitchMainVideoLayoutActivity.Execute() End");
			return Task.Run(() =>
			{
				try
				{
					_services.Logger.Debug("SwitchMainVideoLayoutActivity.Execute.Run() Begin");
					// The event is registered before any branch is taken, so that every path,
					// including the early finish, signals the same event.
					this.RegistrCompletionEvent(SwitchMainVideoLayoutActivityEventKey, new ManualResetEvent(false));

					if (_conversation == null)
					{
						_services.Logger.Warning("SwitchMainVideoLayoutActivity.Execute _conversation == null");
					}

					// With no conversation, or one already finished, the activity completes
					// without touching video.
					if ((_conversation == null) || (_conversation.State == ConversationState.Finished))
					{
						_services.Logger.Warning("SwitchMainVideoLayoutActivity.Execute _conversation.State == ConversationState.Finished");
						this.ComplitActivityOnConversationFinished();
					}
					else if (info.IsTurnedOn == true)
					{
						// TurnON does not signal completion on success; Target_AttachedEvent does.
						this.TurnON(info);
					}
					else
					{
						this.TurnOFF(info);
					}
					_services.Logger.Debug("SwitchMainVideoLayoutActivity.Execute.Run() before DoCompletionOnEvent");
					// This runs after TurnON or TurnOFF has only queued its work on the
					// dispatcher, so the result is still pending at this point.
					this.DoCompletionOnEvent(SwitchMainVideoLayoutActivityEventKey, onComplete);

				}
				catch (Exception ex)
				{
					this.ErrorHandler(ex, param, onComplete);
				}

			});
		}

		/// <summary>
		/// The work runs on the dispatcher, with info passed in as the delegate's layoutInfo
		/// argument.
		/// </summary>
		protected void TurnON(VideoLayoutInfo info)
		{
			Dispatcher d = new Dispatcher(_services.Dispatcher);
			d.BeginInvoke(layoutInfo =>
			{
				try
				{
					_services.Logger.Debug("SwitchMainVideoLayoutActivity.TurnON Begin");
					// The texture target always has a fixed size of 320 by 240.
					IAvD3DTexture target = _services.AvPhone.VideoTargetFactory.CreateD3DTextureTarget(320, 240);
					if (target == null)
					{
						_services.Logger.Warning("SwitchMainVideoLayoutActivity.TurnON target == null");
					}
					_services.Logger.Debug("SwitchMainVideoLayoutActivity.TurnON before target.AttachedEvent += Target_AttachedEvent;");
					// Subscribing before the assignment below means an attach raised by that
					// assignment is still caught.
					target.AttachedEvent += this.Target_AttachedEvent;
					if (_conversation == null)
					{
						_services.Logger.Warning("SwitchMainVideoLayoutActivity.TurnON _conversation == null");
					}
					_services.Logger.Debug("SwitchMainVideoLayoutActivity.TurnON before _conversation.MainVideoTarget = target;");
					_conversation.MainVideoTarget = target;
					// A layout is requested only for conferences. For example, FourParty is sent
					// as "TWO_BY_TWO".
					if (layoutInfo.IsConference)
					{
						_conversation.SelfParticipant.ModifyVideoLayout(_layoutMap[layoutInfo.Layout]);
					}
					_services.Logger.Debug("SwitchMainVideoLayoutActivity.TurnON End");
				}
				catch (Exception ex)
				{
					// On failure the completion event is still set, with the error logged, so the
					// caller waiting on it is released.
					this.CompletionEventSetWithLogError(SwitchMainVideoLayoutActivityEventKey, ex, info);
				}

			}, info);
		}

		protected void TurnOFF(VideoLayoutInfo info)
		{
			Dispatcher d = new Dispatcher(_services.Dispatcher);
			d.BeginInvoke(layoutInfo =>
			{
				try
				{
					_services.Logger.Debug("SwitchMainVideoLayoutActivity.TurnOFF Begin");
					// Publishing null tells subscribers that there is no longer a main video
					// source.
					EventBase<MainVideoSourceReady, IAvD3DTexture>.PublishEvent(null);
					if (_conversation == null)
					{
						_services.Logger.Warning("SwitchMainVideoLayoutActivity.TurnOFF _conversation == null");
					}
					_services.Logger.Debug("SwitchMainVideoLayoutActivity.TurnOFF brfore _conversation.MainVideoTarget = null");
					_conversation.MainVideoTarget = null;
					// False marks the video as turned off.
					this.CompletionEventSetWithParams(SwitchMainVideoLayoutActivityEventKey, null, false);
					_services.Logger.Debug("SwitchMainVideoLayoutActivity.TurnOFF End");
				}
				catch (Exception ex)
				{
					this.CompletionEventSetWithLogError(SwitchMainVideoLayoutActivityEventKey, ex, info);
				}

			}, info);
		}

		/// <summary>
		/// The handler removes itself first, so it runs at most once per target. It then publishes
		/// the attached texture and completes with true.
		/// </summary>
		private void Target_AttachedEvent(object sender, EventArgs e)
		{
			try
			{
				_services.Logger.Debug("SwitchMainVideoLayoutActivity.Target_AttachedEvent Begin");
				(sender as IAvD3DTexture).AttachedEvent -= this.Target_AttachedEvent;
				EventBase<MainVideoSourceReady, IAvD3DTexture>.PublishEvent(sender as IAvD3DTexture);
				this.CompletionEventSetWithParams(SwitchMainVideoLayoutActivityEventKey,null,true);
				_services.Logger.Debug("SwitchMainVideoLayoutActivity.Target_AttachedEvent End");
			}
			catch (Exception ex)
			{
				this.CompletionEventSetWithLogError(SwitchMainVideoLayoutActivityEventKey, ex, true);
			}
		}

		/// <summary>
		/// When the conversation ends, the handler is removed from the current target and the
		/// activity completes with false.
		/// </summary>
		protected override void DoComplitActivityOnConversationFinished()
		{
			_services.Logger.Debug("SwitchMainVideoLayoutActivity.DoComplitActivityOnConversationFinished Begin");
			if (_conversation?.MainVideoTarget != null)
			{
				_conversation.MainVideoTarget.AttachedEvent -= this.Target_AttachedEvent;
			}
			this.CompletionEventSetWithParams(SwitchMainVideoLayoutActivityEventKey, null, false);
			_services.Logger.Debug("SwitchMainVideoLayoutActivity.DoComplitActivityOnConversationFinished End");
		}

		#endregion
		#endregion

		#region FIELDS

		/// <summary>
		/// OneParty and OnePartyWithPriview both map to "SINGLE".
		/// </summary>
		private static IDictionary<ConversationVideoLayouts, string> _layoutMap = new Dictionary<ConversationVideoLayouts, string>
		{
			{ ConversationVideoLayouts.Auto, "AUTO" },
			{ ConversationVideoLayouts.OneParty, "SINGLE" },
			{ ConversationVideoLayouts.OnePartyWithPriview, "SINGLE" },
			{ ConversationVideoLayouts.FourParty, "TWO_BY_TWO" },
			{ ConversationVideoLayouts.OnePartyWithThreeBelow, "ONE_WITH_THREE_BELOW" },
			{ ConversationVideoLayouts.OnePartyPlusFive, "ONE_PLUS_FIVE" },
			{ ConversationVideoLayouts.Grid, "GRID" },
		};

		#endregion
	}
}
