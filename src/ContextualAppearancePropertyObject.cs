using System;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Enumeration of all possible contexts that Images can exist in
    /// and need to be previewed
    /// </summary>
    internal enum EnumImageContext
    {
        /// <summary>
        /// Text is bolded
        /// </summary>
        Bold,
        /// <summary>
        /// Text is Italic
        /// </summary>
        Italic,
        /// <summary>
        /// Text is Underlined
        /// </summary>
        Underline,
        /// <summary>
        /// Text has a StrikeOut effect
        /// </summary>
        Strikeout,
        /// <summary>
        /// Background has a Gradient in its color
        /// </summary>
        Gradient,
        /// <summary>
        /// Background has a Hatch style
        /// </summary>
        Hatch,
        /// <summary>
        /// Mandatory element: can be used to indicate a special context had not been enumerated above
        /// </summary>
        Generic,
    };

    /// <summary>
    /// Enumeration contexts that a Stretch-Margins preview can occur in
    /// </summary>
    internal enum ImageBackgroundStretchMarginsPreviewContext
    {
        /// <summary>
        /// Image Preview Mini-Editor
        /// </summary>
        Image,
        /// <summary>
        /// Vertical Stretch Preview
        /// </summary>
        Vertical,
        /// <summary>
        /// Horizontal Stretch Preview
        /// </summary>
        Horizontal,
        /// <summary>
        /// Diagonal Corners Stretch Preview
        /// </summary>
        Diagonal
    };

    /// <summary>
    /// Enumeration of the sources an image can come from
    /// </summary>
    internal enum ImageType
    {
        /// <summary>
        /// No image
        /// </summary>
        None,
        /// <summary>
        /// Image comes from a file
        /// </summary>
        File
    }

    /// <summary>
    /// Enumeration of contexts to which additional information about
    /// this role needed to be displayed to the end user
    /// </summary>
    internal enum RoleExplorerContext
    {
        /// <summary>
        /// Context is UIRole
        /// </summary>
        UIRole,
        /// <summary>
        /// Context is ComponentRole
        /// </summary>
        ComponentRole,
        /// <summary>
        /// Context is Style Set
        /// </summary>
        StyleSet,
        /// <summary>
        /// Context is Shared Object
        /// </summary>
        SharedObjectRole,
        /// <summary>
        /// Context is Resource
        /// </summary>
        Resource,
        /// <summary>
        /// No Context
        /// </summary>
        None,
        /// <summary>
        /// Not our problem: we have no way of handling this (generic object standing-in)
        /// </summary>
        Unknown
    }

    /// <summary>
    /// Enumeration used internally by the UIRole object: keeps track
    /// of the real source of any style set not explicitly assigned to this
    /// UIRole
    /// </summary>
    internal enum StylesetOrigin
    {
        /// <summary>
        /// Uses new, unsaved, unassigned style set
        /// </summary>
        FromMemory,
        /// <summary>
        /// Uses saved styleset from a file
        /// </summary>
        FromFile
    }

    /// <summary>
    /// The relationship between a property setting
    /// and a state, e.g. some settings may have no relationship
    /// to a given state object (Role): if the UIRole does not
    /// have a setting, that is one thing; but if the state
    /// is for a Role is immaterial to the setting, we call
    /// that "DoesNotApply"
    /// </summary>
    internal enum RoleComponentUsage
    {
        /// <summary>
        /// No link between setting and state (Role) object
        /// </summary>
        RoleIsNotUsedByComponent,
        /// <summary>
        /// State setting uses this state (Role) object directly
        /// </summary>
        RoleIsUsedByComponent,
        /// <summary>
        /// State setting uses at least one SharedObject that is
        /// Shared by this state (Role) object.
        /// </summary>
        RoleIsUsedBySharedObjectUsedByComponent
    }

    /// <summary>
    /// This enumeration is not the relationship between state and property; but between state
    /// and key: it represents the "commonality" between a key and a given state. The
    /// same appearance property may have some sub-keys common to the state and
    /// others not. If none are common, we will say the relationship of property to the
    /// state is DoesNotApply, which is what causes the ContextualPropertyGrid control
    /// to bold the label.
    /// Can't make this request apply to the Setting className, because logically
    /// a setting applies if its key pertains. Bolding them would be a waste of time.
    /// </summary>
    internal enum StateCommonality
    {
        /// <summary>
        /// Used by key, e.g. "ActiveBorder"
        /// </summary>
        AppliesToRoleAndAllDescendants,
        /// <summary>
        /// Used by subproperty
        /// </summary>
        AppliesToRoleOrSomeDescandantsButNotAll,
        /// <summary>
        /// Does not share commonality with state
        /// </summary>
        DoesNotApply
    }


    #region EventArgs Classes and EventHandlerDelegate Classes

    /// <summary>
    /// Arguments received when property on Role changes
    /// Keeps track of the actual PropertyDescriptior of the property that changed
    /// (in case this cascades), as well as the object and value before and after.
    /// Encapsulates this information for use by both the StyleStore and the UI Control
    /// that wishes to repond
    /// </summary>
    internal delegate void RolePropertyChangedEventHandler(object sender, RolePropertyChangedEventArgs e);

    /// <summary>
    /// Arguments received when a style set was selected and committed to a
    /// Role in the StyleStore.
    /// </summary>
    internal delegate void StyleSetSelectionCommittedEventHandler(object sender, StyleSetEventArgs e);

    /// <summary>
    /// Arguments received when a style set was newly specified on a Role and already committed to the StyleStore.
    /// </summary>
    public delegate void NewStyleSetCreatedEventHandler(object sender, NewStyleSetCreatedEventArgs e);

    /// <summary>
    /// Arguments received when this class wants to signal that a new StyleLibrary
    /// has just been opened
    /// </summary>
    public delegate void StyleLibraryOpenedEventHandler(object sender, StyleLibraryOpenedEventArgs e);

    /// <summary>
    /// Arguments received when this class wants to signal that a new StyleLibrary
    /// has just been saved
    /// </summary>
    public delegate void StyleLibrarySavedEventHandler(object sender, StyleLibrarySavedEventArgs e);

    /// <summary>
    /// Arguments received when the color of a color drop-down was set
    /// </summary>
    internal delegate void ColorChangedEventHandler(object sender, ColorSelectionCommittedEventArgs e);

    /// <summary>
    /// Arguments received when a color was chosen in the color selector
    /// </summary>
    internal delegate void ColorSelectionCommittedEventHandler(object sender, ColorSelectionCommittedEventArgs e);

    /// <summary>
    /// Arguments received when the color selector was closed without a choice
    /// </summary>
    internal delegate void ColorSelectionCancelledEventHandler(object sender, ColorSelectionCancelledEventArgs e);

    #endregion

	/// <summary>
	/// Return value for a prompt to save a dirty styleset.
	/// </summary>
	public enum PromptToSaveResult
	{
		/// <summary>
		/// No prompt needed because the object is not dirty.
		/// </summary>
		NoPromptNeeded,

		/// <summary>
		/// User chose to save.
		/// </summary>
		Saved,

		/// <summary>
		/// User chose not to save.
		/// </summary>
		NotSaved,

		/// <summary>
		/// User cancelled.
		/// </summary>
		Cancelled
	}
} // end namespace
