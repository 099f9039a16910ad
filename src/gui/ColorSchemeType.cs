/*
 * Three color scheme names; by default Day is 0, LightBlue 1 and MixedScheme 2.
 */
namespace org.fentetix.client.gui
{
    public enum ColorSchemeType
    {
        Day,
        LightBlue,
        MixedScheme
    }
}
