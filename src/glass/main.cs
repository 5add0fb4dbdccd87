/*
 * Defines glass size constants and six fixed-length array wrappers. Each wrapper owns a zero-based
 * backing array. It offers a Clone that copies the elements into a new wrapper, enumeration in
 * storage order, and op_Equality and op_Inequality methods that compare element by element. The
 * five six-element wrappers take indexes 1 to 6, shifted down by one onto the backing array.
 * ByteArray8 takes indexes 0 to 7 directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PABCSystem;
using GraphABC;
using dog;
using chicken;
using eagle;

namespace glass
{

	[GlassMarkerAttribute]
    public class glass
    { 
        /// <summary>
        /// Dividing by SQUARE_SIZE, the width of 600 holds 6 squares across and the height of 500
        /// holds 5 down.
        /// </summary>
        public const int SQUARE_SIZE = 100;
		public const int WIDTH_GLASS = 600;
		public const int HEIGHT_GLASS = 500;
	}
	
	/// <summary>
	/// Elements are references and start out null.
	/// </summary>
	public sealed class TChickenArray6 : IEnumerable, IEnumerable<chicken.TChicken>
	{ 
        TChicken[] NullBasedArray;
        public TChickenArray6() { NullBasedArray=new TChicken[6]; }
        public TChickenArray6 Clone() 
        {
            TChickenArray6 b = new TChickenArray6();
            // Copies references, so the clone and the original hold the same TChicken objects
            // while their slots can change independently.
            Array.Copy(NullBasedArray,b.NullBasedArray,6);
            return b;
        }
        /// <summary>
        /// Indexes 1 to 6 map to slots 0 to 5: this[1] reads slot 0 and this[6] reads slot 5, while
        /// 0 or 7 throw IndexOutOfRangeException. IndexerName gives the indexer the compiled name
        /// index.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("index")]
        internal TChicken this[int param] 
        { get { return NullBasedArray[param-1]; } set { NullBasedArray[param-1]=value; } }
        /// <summary>
        /// Enumerates slots 0 to 5 in order, that is, indexes 1 to 6.
        /// </summary>
        public IEnumerator GetEnumerator()  { return NullBasedArray.GetEnumerator(); }
        IEnumerator<chicken.TChicken> IEnumerable<chicken.TChicken>.GetEnumerator() { return ((System.Collections.Generic.IEnumerable<chicken.TChicken>)NullBasedArray).GetEnumerator(); }
        /// <summary>
        /// Compares all six pairs with !=, which for TChicken compares references, and returns true
        /// only when no pair differs.
        /// </summary>
        public static bool op_Equality(TChickenArray6 a,TChickenArray6 b) { for (int i=0; i<6; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return false; return true; }
        /// <summary>
        /// The exact negation of op_Equality, returning at the first pair that differs.
        /// </summary>
        public static bool op_Inequality(TChickenArray6 a,TChickenArray6 b) { for (int i=0; i<6; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return true; return false; }
       
    } 
	/// <summary>
	/// Has the same layout and rules as TChickenArray6, for TDog references.
	/// </summary>
	public sealed class TDogArray6 : IEnumerable, IEnumerable<dog.TDog>
	{ 
        TDog[] NullBasedArray;
        public TDogArray6() { NullBasedArray=new TDog[6]; }
        public TDogArray6 Clone() 
        {
            TDogArray6 b = new TDogArray6();
            Array.Copy(NullBasedArray,b.NullBasedArray,6);
            return b;
        }
        [System.Runtime.CompilerServices.IndexerName("index")]
        internal TDog this[int param] 
        { get { return NullBasedArray[param-1]; } set { NullBasedArray[param-1]=value; } }
        public IEnumerator GetEnumerator()  { return NullBasedArray.GetEnumerator(); }
        IEnumerator<dog.TDog> IEnumerable<dog.TDog>.GetEnumerator() { return ((System.Collections.Generic.IEnumerable<dog.TDog>)NullBasedArray).GetEnumerator(); }
        public static bool op_Equality(TDogArray6 a,TDogArray6 b) { for (int i=0; i<6; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return false; return true; }
        public static bool op_Inequality(TDogArray6 a,TDogArray6 b) { for (int i=0; i<6; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return true; return false; }
       
    } 
	/// <summary>
	/// Elements start at 0. Ints are values, so Clone gives fully independent elements and the
	/// comparisons compare values.
	/// </summary>
	public sealed class IntArray6 : IEnumerable, IEnumerable<int>
	{ 
        int[] NullBasedArray;
        public IntArray6() { NullBasedArray=new int[6]; }
        public IntArray6 Clone() 
        {
            IntArray6 b = new IntArray6();
            Array.Copy(NullBasedArray,b.NullBasedArray,6);
            return b;
        }
        [System.Runtime.CompilerServices.IndexerName("index")]
        internal int this[int param] 
        { get { return NullBasedArray[param-1]; } set { NullBasedArray[param-1]=value; } }
        public IEnumerator GetEnumerator()  { return NullBasedArray.GetEnumerator(); }
        IEnumerator<int> IEnumerable<int>.GetEnumerator() { return ((System.Collections.Generic.IEnumerable<int>)NullBasedArray).GetEnumerator(); }
        public static bool op_Equality(IntArray6 a,IntArray6 b) { for (int i=0; i<6; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return false; return true; }
        public static bool op_Inequality(IntArray6 a,IntArray6 b) { for (int i=0; i<6; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return true; return false; }
       
    } 
	/// <summary>
	/// Elements start out false.
	/// </summary>
	public sealed class BoolArray6 : IEnumerable, IEnumerable<bool>
	{ 
        bool[] NullBasedArray;
        public BoolArray6() { NullBasedArray=new bool[6]; }
        public BoolArray6 Clone() 
        {
            BoolArray6 b = new BoolArray6();
            Array.Copy(NullBasedArray,b.NullBasedArray,6);
            return b;
        }
        [System.Runtime.CompilerServices.IndexerName("index")]
        internal bool this[int param] 
        { get { return NullBasedArray[param-1]; } set { NullBasedArray[param-1]=value; } }
        public IEnumerator GetEnumerator()  { return NullBasedArray.GetEnumerator(); }
        IEnumerator<bool> IEnumerable<bool>.GetEnumerator() { return ((System.Collections.Generic.IEnumerable<bool>)NullBasedArray).GetEnumerator(); }
        public static bool op_Equality(BoolArray6 a,BoolArray6 b) { for (int i=0; i<6; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return false; return true; }
        public static bool op_Inequality(BoolArray6 a,BoolArray6 b) { for (int i=0; i<6; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return true; return false; }
       
    } 
	/// <summary>
	/// Has the same storage and rules as BoolArray6 but is a separate type, so one cannot be passed
	/// where the other is expected.
	/// </summary>
	public sealed class BoolFlagArray6 : IEnumerable, IEnumerable<bool>
	{ 
        bool[] NullBasedArray;
        public BoolFlagArray6() { NullBasedArray=new bool[6]; }
        public BoolFlagArray6 Clone() 
        {
            BoolFlagArray6 b = new BoolFlagArray6();
            Array.Copy(NullBasedArray,b.NullBasedArray,6);
            return b;
        }
        [System.Runtime.CompilerServices.IndexerName("index")]
        internal bool this[int param] 
        { get { return NullBasedArray[param-1]; } set { NullBasedArray[param-1]=value; } }
        public IEnumerator GetEnumerator()  { return NullBasedArray.GetEnumerator(); }
        IEnumerator<bool> IEnumerable<bool>.GetEnumerator() { return ((System.Collections.Generic.IEnumerable<bool>)NullBasedArray).GetEnumerator(); }
        public static bool op_Equality(BoolFlagArray6 a,BoolFlagArray6 b) { for (int i=0; i<6; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return false; return true; }
        public static bool op_Inequality(BoolFlagArray6 a,BoolFlagArray6 b) { for (int i=0; i<6; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return true; return false; }
       
    } 
	/// <summary>
	/// Holds eight bytes, indexed from 0 rather than from 1.
	/// </summary>
	public sealed class ByteArray8 : IEnumerable, IEnumerable<byte>
	{ 
        byte[] NullBasedArray;
        public ByteArray8() { NullBasedArray=new byte[8]; }
        public ByteArray8 Clone() 
        {
            ByteArray8 b = new ByteArray8();
            Array.Copy(NullBasedArray,b.NullBasedArray,8);
            return b;
        }
        /// <summary>
        /// this[0] is the first byte and this[7] the last, while 8 throws IndexOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("index")]
        internal byte this[int param] 
        { get { return NullBasedArray[param]; } set { NullBasedArray[param]=value; } }
        public IEnumerator GetEnumerator()  { return NullBasedArray.GetEnumerator(); }
        IEnumerator<byte> IEnumerable<byte>.GetEnumerator() { return ((System.Collections.Generic.IEnumerable<byte>)NullBasedArray).GetEnumerator(); }
        /// <summary>
        /// Compares all eight bytes by value.
        /// </summary>
        public static bool op_Equality(ByteArray8 a,ByteArray8 b) { for (int i=0; i<8; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return false; return true; }
        public static bool op_Inequality(ByteArray8 a,ByteArray8 b) { for (int i=0; i<8; i++) if (a.NullBasedArray[i]!=b.NullBasedArray[i]) return true; return false; }
       
    }
    /// <summary>
    /// A marker attribute with no members, placed on the glass class.
    /// </summary>
    public class GlassMarkerAttribute : Attribute { }
}
