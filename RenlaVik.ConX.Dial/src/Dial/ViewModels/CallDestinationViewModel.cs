/*
 * Holds the dial screen's state: a user name, a room address, a PIN, an optional host and a short
 * list of recent call targets. Each input is validated as it is set, and the inputs are turned
 * into a SIP dialing address. When navigation passes the ConditionalInvoke check, saved targets
 * and the user name are loaded from the global config service. When the view disappears, the
 * current address and PIN move to the front of the recent list, and the list and user name are
 * written back. Launch parameters can pre-fill the fields and add a target, and picking a target
 * copies its URI and PIN into the fields.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using Prism.Regions;

namespace RenlaVik.ConX.Dial.ViewModels
{
    /// <summary>
    ///     原名 <c>CallDestinationViewModel</c> /// 拨号界面, 用于拨号 <a href="https://msdn.microsoft.com/en-us/library/system.componentmodel.composition.exportattribute(v=vs.110).aspx"><c>Export</c></a>
    /// </summary>
    [Export("CallDestinationViewModel", typeof (INavigationAware))]
    public class CallDestinationViewModel : ObservableObject
    {
        #region Private Fields

        private string _userName;
        /// <summary>
        /// Stored without the leading "@"; the UriHint getter adds it on every read.
        /// </summary>
        private string _UriHint;
        /// <summary>
        /// Lets PINs contain letters as well as digits, and also stops SaveData from writing the
        /// target list to config.
        /// </summary>
        private bool _canPinUseChars;

        /// <summary>
        /// URI and PIN start empty rather than null, so a target built before any input gets empty
        /// strings.
        /// </summary>
        private string _URI = "";

        private string _PIN = "";

        /// <summary>
        /// Starts empty, and the Host setter drops null, so Host never returns null.
        /// </summary>
        private string _host = "";

        private bool _isUserNameEnabled = true;

        private CallTarget _selectedCallTarget;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// 构造函数, 初始化一个新实例
        /// </summary>
        public CallDestinationViewModel()
        {
            Targets = new ObservableCollection<CallTarget>();
            // A default host used only for the hint shown next to the address field.
            _UriHint = "meetings.example";
        }

        /// <summary>
        ///     原名 <c>Finalize</c> /// 终结器
        /// </summary>
        ~CallDestinationViewModel()
        {
            // From the finalizer Dispose(false) takes the same path as a normal dispose; the
            // Disposed flag makes Cleanup run at most once.
            Dispose(false);
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     原名 <c>WellKnownServices</c> /// 平台核心服务
        /// </summary>
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        /// <summary>
        ///     原名 <c>UserName</c> /// 用户名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set
            {
                SetProperty(ref _userName, value);
                // An empty value skips validation, so any earlier UserName error stays until
                // Validate runs the checks again.
                if (!string.IsNullOrEmpty(value)) ValidateUserName();
            }
        }

        /// <summary>
        ///     原名 <c>URI</c> /// 所要拨打的地址
        /// </summary>
        public string URI
        {
            get { return _URI; }
            set
            {
                SetProperty(ref _URI, value);
                // Same rule as UserName: only non-empty values are checked when set.
                if (!string.IsNullOrEmpty(value)) ValidateURI();
            }
        }

        public string UriHint
        {
            // Setting "x" reads back as "@x".
            get { return "@" + _UriHint; }
            set { SetProperty(ref _UriHint, value); }
        }

        public bool CanPinUseChars
        {
            get { return _canPinUseChars; }
            set { SetProperty(ref _canPinUseChars, value); }
        }

        /// <summary>
        ///     原名 <c>PIN</c> /// 会议 PIN
        /// </summary>
        public string PIN
        {
            get { return _PIN; }
            set
            {
                SetProperty(ref _PIN, value);
                // The PIN is checked against CanPinUseChars as it is at this moment; toggling that
                // flag later does not recheck the PIN.
                if (!string.IsNullOrEmpty(value)) ValidatePIN();
            }
        }

        public string Host
        {
            get { return _host; }
            set
            {
                // Null is ignored rather than stored, keeping the empty-string default.
                if (value == null)
                    return;

                SetProperty(ref _host, value);
            }
        }

        public bool IsUserNameEnabled
        {
            get { return _isUserNameEnabled; }
            set { SetProperty(ref _isUserNameEnabled, value); }
        }

        public CallTarget SelectedCallTarget
        {
            get { return _selectedCallTarget; }
            set
            {
                // Assigning the current target again does nothing, so the URI and PIN fields are
                // not overwritten.
                if (!Equals(_selectedCallTarget, value))
                {
                    _selectedCallTarget = value;
                    // A picked target brings its room and its own PIN.
                    if (value != null)
                    {
                        // These go through the URI and PIN setters, so the copied values are
                        // validated immediately.
                        URI = value.Uri;
                        PIN = value.Pin;
                    }
                    // An empty property name tells bindings that every property may have changed.
                    OnPropertyChanged(new PropertyChangedEventArgs(string.Empty));
                }
            }
        }

        /// <summary>
        /// Recent call targets, most recent first; SaveData trims it to five entries before
        /// inserting a new one.
        /// </summary>
        public ObservableCollection<CallTarget> Targets { get; set; }

        #endregion

        #region Public Methods

        public void ApplyLaunchParameters(DialerLaunchParameters lp)
        {
            // Partial launch parameters are ignored entirely, leaving the current fields
            // untouched.
            if (lp == null || !lp.IsFullyDefined())
                return;


            if (!String.IsNullOrEmpty(lp.UserName))
                UserName = lp.UserName; 
            

            string uri = lp.Room;

            if (!string.IsNullOrEmpty(lp.Host) && !lp.Host.Contains("meetings.example"))
            {
                uri += "@" + lp.Host;
            }
            // PIN is set first because the target below reads the _PIN field.
            PIN = lp.Pin;
            Host = lp.Host;

            var target = new CallTarget {Uri = uri, Pin = _PIN};

            // The target is added at the front only when no entry already matches it.
            if (!Targets.Any(t => t.IsSameTarget(target)))
                Targets?.Insert(0, target);

            SelectedCallTarget = target;

            // URI is set explicitly so it ends up as uri even if the selection setter made no
            // change.
            URI = uri;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     原名 <c>Dispose</c> /// 释放资源
        /// </summary>
        /// <param name="disposing">
        ///     指示是否执行了对象终结 <c>true</c> 为正常对象释放, <c>false</c> 为不正常对象释放
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                // 释放资源
                Cleanup();

                Disposed = true;
            }
        }

        /// <summary>
        ///     页面激活时调用
        /// </summary>
        /// <param name="nc">导航上下文</param>
        public override void OnNavigatedTo(NavigationContext nc)
        {
            // 检查调用方是否为目标视图
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        /// <summary>
        ///     导航信息持久化
        /// </summary>
        public override void OnDisappearing()
        {
            // 将导航信息持久化
            SaveData();
            // 清除导航信息
            Cleanup();
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);
            // A notification named PIN or URI drops any PIN error; the PIN setter's own validation
            // can then add it back.
            if (args.PropertyName == "PIN" || args.PropertyName == "URI")
                RemoveError("PIN");
        }

        /// <summary>
        ///     原名 <c>Cleanup</c> /// 清除资源
        /// </summary>
        private void Cleanup()
        {
        }

        /// <summary>
        ///     视图模型激活方法
        /// </summary>
        public void Activate()
        {
            Initialize();
        }

        /// <summary>
        ///     原名 <c>Initialize</c> /// 初始化数据
        /// </summary>
        private void Initialize()
        {
            // 释放现有资源
            Cleanup();
            // 恢复导航信息
            LoadData();
        }

        /// <summary>
        ///     原名 <c>LoadData</c> /// 从全局属性服务中加载配置信息
        /// </summary>
        private void LoadData()
        {
            // LoadData reads through WellKnownServices.GlobalConfig, not the imported Config
            // property, and without it nothing is restored.
            if (WellKnownServices.GlobalConfig == null)
                return;

            // Any failure here is logged and swallowed, so targets added before the failure remain
            // in the list.
            try
            {
                // 从全局配置服务中加载最近使用过的呼叫目的地信息
                var allTargets = WellKnownServices.GlobalConfig.Get("CallTargets");
                // Saved targets are appended after the existing ones, skipping duplicates, so a
                // target added from launch parameters stays first.
                if (allTargets is CallTargetsCollection)
                    CollectionExtensions.AddRange(Targets,
                        (allTargets as CallTargetsCollection).Where(
                            p2 => Targets.All(p1 => !p1.IsSameTarget(p2))));

                // 从全局配置服务中恢复呼叫账户
                UserName = WellKnownServices.GlobalConfig.Get("UserName") as string;
                // The first target becomes the selection; if the list is empty the selection is
                // null and URI keeps its value.
                SelectedCallTarget = Targets.FirstOrDefault();
                if (SelectedCallTarget != null)
                    URI = SelectedCallTarget.Uri;
            }
            catch (Exception e)
            {
                // 忽略反序列化引起的异常
                WellKnownServices.Logger.Exception(e);
            }
        }

        /// <summary>
        ///     原名 <c>SaveData</c> /// 持久化设置
        /// </summary>
        private void SaveData()
        {
            // 将现在的拨打目的地写入配置服务
            if (WellKnownServices.GlobalConfig == null)
                return;

            if (Targets != null)
            {
                var targetUpdated = false;
                // Built from the current field values, not from the selected target.
                var newTarget = new CallTarget {Uri = _URI, Pin = _PIN};

                if (!Targets.Any(item => item.IsSameTarget(newTarget)))
                {
                    // Trims the list to four before inserting, so it holds at most five: a list of
                    // 5 drops its last entry, then gains the new one.
                    while (Targets.Count >= 5)
                        Targets.RemoveAt(Targets.Count - 1);
                    Targets.Insert(0, newTarget);
                    targetUpdated = true;
                }
                else
                {
                    try
                    {
                        var existTarget = Targets.First(item => item.IsSameTarget(newTarget));
                        var lastTarget = Targets.First();
                        // A rewrite is needed when the stored PIN differs or the match is not
                        // already first, e.g. with [A, B] and the current entry matching B, B
                        // moves to the front.
                        targetUpdated = !existTarget.IsSameTargetPin(newTarget) ||
                                        !lastTarget.IsSameTarget(existTarget);

                        if (targetUpdated)
                        {
                            Targets.Remove(existTarget);
                            Targets.Insert(0, newTarget);
                            // The fresh entry replaces the old one, so the selection is pointed at
                            // it.
                            SelectedCallTarget = newTarget;
                        }
                    }
                    catch (Exception e)
                    {
                        WellKnownServices.Logger.Exception(e);
                    }
                }

                // Workaround for 33591, no need to write pin when pin contains chars.
                if (CanPinUseChars) targetUpdated = false;

                if (targetUpdated)
                {
                    // The list is copied into a new CallTargetsCollection before it is handed to
                    // the config service.
                    var targets = new CallTargetsCollection();
                    CollectionExtensions.AddRange(targets, Targets);
                    WellKnownServices.GlobalConfig.Update("CallTargets", targets);
                }
            }
            // 更新全局配置服务中的用户名属性
            WellKnownServices.GlobalConfig.Update("UserName", _userName);
        }

        private void ValidateUserName()
        {
            // All UserName errors are cleared first, so only the results of the checks below
            // remain.
            RemoveError("UserName");

            const string key = "UserName";

            // Whitespace-only names fail, as do names longer than 100 characters.
            Validate(key, UserName, arg => !string.IsNullOrWhiteSpace(arg),
                Resources.DialView_Validation_UserName_Empty_Message);

            Validate(key, UserName, arg => arg == null || arg.Length <= 100,
                Resources.DialView_Validation_UserName_Long_Message);
        }

        private void ValidateURI()
        {
            RemoveError("URI");

            const string key = "URI";

            Validate(key, URI, arg => !string.IsNullOrEmpty(arg),
                Resources.DialView_Validation_Room_Empty_Message);

            // Allows 1–30 non-"@" characters, optionally followed by one "@" and a non-empty host:
            // "room@host" passes, while "a@b@c" and a 31-character room fail.
            Validate(key, URI,
                arg => string.IsNullOrEmpty(arg) || new Regex(@"(^[^@]{1," + 30 + @"}@[^@]+$)|(^[^@]{1," + 30 + @"}$)").IsMatch(arg),
                Resources.DialView_Validation_Room_Long_Message);

            Validate(key, URI, arg =>
            {
                if (string.IsNullOrEmpty(arg))
                    return true;

                // Only these characters or %XX escapes are allowed, and the checks below also
                // reject "@@" and "::" anywhere.
                var unescaped_chars = new Regex(@"^([-\.!~*'()&=+@$,;:?\/_a-zA-Z0-9]|(%[a-fA-F0-9]{2}))+$");

                return unescaped_chars.IsMatch(arg) && arg.IndexOf("@@", StringComparison.Ordinal) == -1 &&
                       arg.IndexOf("::", StringComparison.Ordinal) == -1;
            },
                Resources.DialView_Validation_Room_Format_Message);
        }

        private void ValidatePIN()
        {
            RemoveError("PIN");

            const string key = "PIN";

            // Length is capped at 30; for the format check an empty PIN passes because All is true
            // on an empty string.
            Validate(key, PIN, arg => arg == null || arg.Length <= 30,
                Resources.DialView_Validation_PIN_Long_Message);

            // Digits only, unless CanPinUseChars also admits ASCII letters.
            Validate(key, PIN, arg =>
                    arg == null || arg.All(char.IsDigit) ||
                    (CanPinUseChars && new Regex(@"^[A-Za-z0-9]+$").IsMatch(arg)),
                Resources.DialView_Validation_PIN_Format_Message);
        }

        /// <summary>
        /// Runs all three checks and returns true when any error exists, so true means the input is
        /// invalid.
        /// </summary>
        public bool Validate()
        {
            ValidateUserName();
            ValidateURI();
            ValidatePIN();
            return HasErrors;
        }

        public string BuildDialingAddress()
        {
            // When no host is set and the phone is registered, the registrar is used as the host.
            string registerHost =
                string.IsNullOrEmpty(Host) && WellKnownServices.AvPhone.IsRegistered() ? WellKnownServices.AvPhone.Registrar : Host;

            return BuildDialingAddress(URI, PIN, registerHost);
        }

        public static string BuildDialingAddress(string uri, string pin, string host)
        {
            // If the input already contains "sip:" anywhere it is returned as given, except that a
            // missing PIN may be added.
            if (uri.Contains("sip:"))
            {
                if (uri.Contains("@") && !string.IsNullOrEmpty(pin))
                {
                    // Without a ":pin" part before "@", the PIN is inserted: "sip:1234@h" with PIN
                    // "99" becomes "sip:1234:99@h".
                    var match = new Regex(@"sip:[^:]*:(.+)@").Match(uri);
                    if (!match.Success)
                        uri = uri.Insert(uri.IndexOf("@"), ":" + pin);
                }

                return uri;
            }

            var sb = new StringBuilder("sip:");
            if (uri.Contains("@"))
            {
                if (string.IsNullOrEmpty(pin))
                {
                    sb.Append(uri);
                }
                else
                {
                    // If the input already has a ":..." part before "@" it is kept; otherwise the
                    // PIN goes in, e.g. "1234@h" with "99" gives "sip:1234:99@h".
                    var match = new Regex(@"[^:]*:(.+)@").Match(uri);
                    if (match.Success)
                    {
                        sb.Append(uri);
                    }
                    else
                    {
                        var sipusr = uri.Split('@');
                        sb.AppendFormat("{0}:{1}@{2}", sipusr[0], pin, sipusr[1]);
                    }
                }
            }
            else
            {
                var ip = new Regex(@"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}$");
                var ipPort = new Regex(@"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}(\:[0-9]+)$");
                // A bare IPv4 address, with or without a port, is dialed directly and the PIN is
                // not added.
                if (ip.Match(uri).Success || ipPort.Match(uri).Success)
                {
                    sb.Append(uri);
                }
                else
                {
                    // A missing host falls back to the same default host used by the hint.
                    var realHost = string.IsNullOrEmpty(host) ? "meetings.example" : host;

                    if (string.IsNullOrEmpty(pin))
                    {
                        sb.AppendFormat("{0}@{1}", uri, realHost);
                    }
                    else
                    {
                        // A room that already contains ":..." is treated as having a PIN: "1234:5"
                        // gives "sip:1234:5@host", while "1234" with PIN "99" gives
                        // "sip:1234:99@host".
                        var match = new Regex(@"[^:]*:(.+)").Match(uri);
                        if (match.Success)
                        {
                            sb.AppendFormat("{0}@{1}", uri, realHost);
                        }
                        else
                        {
                            sb.AppendFormat("{0}:{1}@{2}", uri, pin, realHost);
                        }
                    }
                }
            }

            return sb.ToString();
        }

        private void Validate(string propertyKey, string properyValue, Func<string, bool> validator, string message)
        {
            // The key and the check are required, but a null value is passed to the check.
            if (propertyKey == null || validator == null)
                throw new ArgumentNullException();

            // On failure the message is added; on success only that same message is removed,
            // leaving other errors for the key.
            if (!validator(properyValue))
                AddError(propertyKey, message);
            else
                RemoveError(propertyKey, message);
        }

        #endregion
    }
}
