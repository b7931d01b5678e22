using System;
using System.Drawing;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Provides event data for events relating to a style set.
    /// </summary>
    internal class StyleSetEventArgs : EventArgs
    {
        private StyleSetSettings styleSet;

        internal StyleSetEventArgs(StyleSetSettings styleSet)
        {
            this.styleSet = styleSet;
        }

        /// <summary>
        /// The setter lets a handler replace the style set carried by the args.
        /// </summary>
        internal StyleSetSettings StyleSet
        {
            get { return this.styleSet; }
            set { this.styleSet = value; }
        }
    }

    /// <summary>
    /// Provides event data for the ColorSelectionCommitted
    /// </summary>
    internal class ColorSelectionCommittedEventArgs : EventArgs
    {
        // the original color selected in the control
        Color originalColor = Color.Empty;

        internal ColorSelectionCommittedEventArgs(Color originalColor)
        {
            this.originalColor = originalColor;
        }

        // The original color selected.
        internal Color OriginalColor
        {
            get { return this.originalColor; }
        }
    }

    /// <summary>
    /// Provides event data for the ColorSelectionCancelled
    /// </summary>
    internal class ColorSelectionCancelledEventArgs : EventArgs
    {
        // Whether to handle the cancellation.
        bool handled;

        /// <summary>
        /// Handled starts false. The drop-down's cancel handler sets it to true after closing its
        /// popup.
        /// </summary>
        internal ColorSelectionCancelledEventArgs()
        {
        }

        internal bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }
    }

    /// <summary>
    /// Args used for roleProperty changed events
    /// </summary>
    internal class RolePropertyChangedEventArgs : EventArgs
    {
        private object target;
        private string propertyName;

        /// <summary>
        /// Both values are stored as given and cannot be changed afterward.
        /// </summary>
        public RolePropertyChangedEventArgs(object target, string propertyName)
        {
            this.target = target;
            this.propertyName = propertyName;
        }

        public object Target
        {
            get { return this.target; }
        }

        public string PropertyName
        {
            get { return this.propertyName; }
        }
    }
}
