/*
 * Defines chicken size constants of 50 by 50, an empty TChicken type and a marker attribute.
 */
using System;
using PABCSystem;
using GraphABC;

namespace chicken
{
	[ChickenMarkerAttribute]
    public class chicken
    { 
        public const int HEIGHT_CHICKEN = 50;
		public const int WIDTH_CHICKEN = 50;
	}

    public class TChicken { }

    public class ChickenMarkerAttribute : Attribute { }
}
