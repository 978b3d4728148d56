/*
 * Three enums whose members get implicit values counted from zero in declaration order.
 */
namespace clock{
    public enum t{
        o1,
        o2,
        o3,
        /// <summary>
        /// Its value is 3, since it follows o3.
        /// </summary>
        o0,
        o2OLD
    }

    public enum tod{
        earlyMorning, morning, afternoon, sunset, dusk,
        customStart, na
    }

    public enum w{
        cloudsHeavy, overCast, minClouds, clear, winter
    }
}
