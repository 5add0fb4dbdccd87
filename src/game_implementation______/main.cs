/*
 * Holds an empty game implementation class tagged with its own marker attribute.
 */
using System;
using PABCSystem;
using GraphABC;
using chicken;
using eagle;
using dog;
using glass;

namespace game_implementation______
{
    [GameImplMarkerAttribute]
    public class game_implementation______ 
    { 
        
    }

    public class GameImplMarkerAttribute : Attribute { }
}
