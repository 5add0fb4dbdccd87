/*
 * Holds an empty glass implementation class tagged with its own marker attribute.
 */
using System;
using PABCSystem;
using GraphABC;
using chicken;
using eagle;
using dog;
using glass;

namespace glass_implementation______
{
    [GlassImplMarkerAttribute]
    public class glass_implementation______ 
    { 
        
    }

    public class GlassImplMarkerAttribute : Attribute { }
}
