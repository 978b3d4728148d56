/*
 * Song categories with explicit values: custom is set apart at 99, and the rest run from 0 to 10.
 */
namespace music
{
    public enum songTypes
    {
        custom = 99, //for the actual music clips

        action = 0,
        action2 = 1,
        chat = 2,
        dusk = 3,
        happy = 4,
        jaunty = 5,
        mahjong = 6,
        peace = 7,
        rise = 8,
        sadness = 9,
        tense = 10
    }
}
