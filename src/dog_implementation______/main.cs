/*
 * Holds an empty dog implementation class tagged with its own marker attribute.
 */
using System;
using PABCSystem;
using GraphABC;
using chicken;
using eagle;
using dog;

namespace dog_implementation______
{
    [DogImplMarkerAttribute]
    public class dog_implementation______ 
    { 
        
    }

    public class DogImplMarkerAttribute : Attribute { }
}
