/*
 * Defines dog size constants of 100 by 100, an empty TDog type and a marker attribute.
 */
using System;
using PABCSystem;
using GraphABC;

namespace dog
{
	[DogMarkerAttribute]
    public class dog
    { 
        public const int HEIGHT_DOG = 100;
		public const int WIDTH_DOG = 100;
	}

    public class TDog { }

    public class DogMarkerAttribute : Attribute { }
}
