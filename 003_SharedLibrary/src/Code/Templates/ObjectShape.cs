namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Outline of a button, indicator or fader knob. Rectangle and Ellipse keep the older
    /// designer's numbers; the other names are the same shapes as the editors call them.
    /// </summary>
    public enum ObjectShape : int
    {
        Rectangle = 0,
        Ellipse = 1,
        RoundedRectangle = 2,
        Square = Rectangle,
        RECTANGLE = Rectangle,
        Circle = Ellipse,
        ELLIPSE = Ellipse,
        RoundedCorners = RoundedRectangle,
    }
}
