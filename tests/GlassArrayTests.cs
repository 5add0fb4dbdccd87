/*
 * Tests six fixed-size array types through reflection. Each array gets a value in its first slot
 * and is probed just outside its bounds. It is then cloned and compared with its clone through the
 * == and != operators. Finally the clone's last slot is changed, and the clone is enumerated.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Xunit;

public class GlassArrayTests
{
    [Fact]
    public void ArraysIndexCloneCompareAndEnumerate()
    {
        Check(new glass.TChickenArray6(), 1, 6, () => new chicken.TChicken());
        Check(new glass.TDogArray6(), 1, 6, () => new dog.TDog());
        Check(new glass.IntArray6(), 1, 6, () => 5);
        Check(new glass.BoolArray6(), 1, 6, () => true);
        Check(new glass.BoolFlagArray6(), 1, 6, () => true);
        Check(new glass.ByteArray8(), 0, 8, () => (byte)5);
    }

    // The indexers are internal and named "index", so they are reached through reflection.
    static void Check(object a, int first, int count, Func<object> make)
    {
        Type t = a.GetType();
        PropertyInfo index = t.GetProperty("index", BindingFlags.Instance | BindingFlags.NonPublic);
        object v = make(), w = make();
        // Untouched slots are expected to read as the type's default value (0 or false) for value
        // types, and as null for chickens and dogs.
        object unset = v.GetType().IsValueType ? Activator.CreateInstance(v.GetType()) : null;
        index.SetValue(a, v, new object[] { first });
        // For first 1 and count 6 this probes 0 and 7; for ByteArray8 it probes -1 and 8.
        // Reflection wraps the indexer's exception in a TargetInvocationException.
        foreach (int outside in new[] { first - 1, first + count })
            Assert.IsType<IndexOutOfRangeException>(Assert.Throws<TargetInvocationException>(() => index.GetValue(a, new object[] { outside })).InnerException);

        object b = t.GetMethod("Clone").Invoke(a, null);
        Func<string, bool> op = name => (bool)t.GetMethod(name).Invoke(null, new[] { a, b });
        // Chickens and dogs compare by reference, so this holds only for a shallow copy.
        Assert.Equal(v, index.GetValue(b, new object[] { first }));
        Assert.True(op("op_Equality"));
        Assert.False(op("op_Inequality"));

        // Only the clone changes, in slot 6 (or 7 for ByteArray8), so the operators must now see
        // the two arrays as different.
        index.SetValue(b, w, new object[] { first + count - 1 });
        Assert.True(op("op_Inequality"));
        Assert.False(op("op_Equality"));
        // For count 6 this gives [v, unset, unset, unset, unset, w], so enumeration must yield
        // every slot in index order.
        object[] expected = Enumerable.Repeat(unset, count).ToArray();
        expected[0] = v;
        expected[count - 1] = w;
        Assert.Equal(expected, ((IEnumerable)b).Cast<object>().ToArray());
    }
}
