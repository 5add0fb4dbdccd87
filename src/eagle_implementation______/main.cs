/*
 * Holds an empty eagle implementation class tagged with its own marker attribute.
 */
using System;
using PABCSystem;
using GraphABC;
using chicken;

namespace eagle_implementation______
{
    [EagleImplMarkerAttribute]
    public class eagle_implementation______ 
    { 
        
    }

    public class EagleImplMarkerAttribute : Attribute { }
}
