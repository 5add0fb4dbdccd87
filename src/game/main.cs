/*
 * Holds an empty game class tagged with a marker attribute.
 */
using System;
using PABCSystem;
using GraphABC;
using dog;
using chicken;
using eagle;
using glass;

namespace game
{
	[GameMarkerAttribute]
    public class game
    { 
        
	}

    public class GameMarkerAttribute : Attribute { }
}
