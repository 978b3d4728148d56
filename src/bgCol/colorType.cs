/*
 * Ten named color values, numbered from zero in declaration order.
 */
namespace bgCol{
    public enum colorType{
        red, orange, yellow, green, blue, indigo, purple, gray, black, white
    }
}
