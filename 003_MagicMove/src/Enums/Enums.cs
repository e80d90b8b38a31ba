namespace MagicMove.Enums
{
    /// <summary>
    /// The slides of the how-it-works tutorial; None shows only the opening animation.
    /// </summary>
    public enum HowItWorksTabEnum
    {
        None,
        First,
        Second,
        Third,
        Fourth
    }

    /// <summary>
    /// The entries of the menu, passed as the menu command's parameter.
    /// </summary>
    public enum MenuOptionsEnum
    {
        AddToPhone,
        OpenGallery,
        OpenSettings,
        OpenSupport,
        HowItWorks
    }
}
