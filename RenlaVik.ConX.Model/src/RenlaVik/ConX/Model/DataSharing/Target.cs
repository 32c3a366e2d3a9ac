/*
 * Holds a shareable target's handle, name, delta flag, active flag, icon and bounds, with one
 * generic setter that stores a changed value and raises PropertyChanged under the calling
 * property's name. The constructor stores its values directly in the fields, so no notifications
 * fire during construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace RenlaVik.ConX.Model.DataSharing
{
    /// <summary>
    /// A monitor or window that can be shared; each property raises PropertyChanged when its
    /// value changes.
    /// </summary>
    public class Target : ITarget
    {
        private IntPtr _id;
        private string _displayName;
        private DeltaFlag _flag;
        private bool _isActive;
        private ImageSource _icon;
        private Int32Rect _rect;

        public Target(IntPtr id, string name, TargetType type, Int32Rect rect, ImageSource icon)
        {
            _id = id;
            _displayName = name;
            Type = type;
            _rect = rect;
            _icon = icon;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IntPtr Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { SetProperty(ref _displayName, value); }
        }

        public DeltaFlag Flag
        {
            get { return _flag; }
            set { SetProperty(ref _flag, value); }
        }

        /// <summary>
        /// Set once by the constructor and read-only afterwards, so it never raises
        /// PropertyChanged.
        /// </summary>
        public TargetType Type { get; }

        public bool IsActive
        {
            get { return _isActive; }
            set { SetProperty(ref _isActive, value); }
        }

        public ImageSource Icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }

        public Int32Rect Rect
        {
            get { return _rect; }
            // Only derived types can change the bounds.
            protected set { SetProperty(ref _rect, value); }
        }

        /// <summary>
        /// An equal value, by the type's default comparer, changes nothing and raises nothing;
        /// CallerMemberName supplies the property name, e.g. "IsActive" when called from the
        /// IsActive setter.
        /// </summary>
        private void SetProperty<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
