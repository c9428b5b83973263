/*
 * Names two quality tiers and four tonemapping options, Disabled among them.
 */
namespace AmplifyColor
{
    public enum Quality
    {
        Mobile,
        Standard
    }

    public enum Tonemapping
    {
        Disabled,
        Photographic,
        FilmicHable,
        FilmicACES
    }
}
