/*
 * Numbers the user interface languages; the codes have gaps, so 5 to 7, 13, 14 and 16 name no
 * language.
 */
namespace Garlavia.Melmedor.DataModel
{
    public enum LanguageType
    {
        English = 0,
        German = 1,
        Spanish = 2,
        French = 3,
        Italian = 4,
        Chinese = 8,
        Polish = 9,
        Japanese = 10,
        Korean = 11,
        Portuguese = 12,
        Hungarian = 15,
        Romanian = 17,
        Czech = 18,
        Turkish = 19,
    }
}
