/*
 * Holds an empty chicken implementation class tagged with its own marker attribute.
 */
using System;
using PABCSystem;
using GraphABC;
using eagle;

namespace chicken_implementation______
{
    [ChickenImplMarkerAttribute]
    public class chicken_implementation______ 
    { 
        
    }

    public class ChickenImplMarkerAttribute : Attribute { }
}
