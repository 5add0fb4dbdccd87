/*
 * Defines the four-way TDirection enum and eagle size constants of 200 wide by 125 high. It also
 * defines one constant mirroring each direction value, and a marker attribute.
 */
using System;
using PABCSystem;
using GraphABC;
using dog;
using chicken;

namespace eagle
{
    public enum TDirection 
    {
        LEFT, RIGHT, UP, DOWN
    }

	[EagleMarkerAttribute]
    public class eagle
    { 
        public const int WIDTH_EAGLE = 200;
		public const TDirection LEFT = TDirection.LEFT;
		public const TDirection RIGHT = TDirection.RIGHT;
		public const int HEIGHT_EAGLE = 125;
		public const TDirection DOWN = TDirection.DOWN;
		public const TDirection UP = TDirection.UP;
	}

    public class EagleMarkerAttribute : Attribute { }
}
