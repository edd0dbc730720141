/*
 * Checks the project's extension helpers against fixed inputs: string-to-number conversion,
 * Contains on arrays, byte packing, MD5 text, Vector3 comparison, GetOrAddComponent and
 * StringToDict. Only the component test boots the shared game host, because it needs a live
 * GameObject.
 */
using System;
using UnityEngine;
using Xunit;

public class ExtensionsTests
{
    [Fact]
    public void StringConversionsContainsAndByteRoundTrip()
    {
        Assert.Equal(42, "42".ToInt32());
        Assert.Equal(7L, "7".ToInt64());
        Assert.Equal((byte)255, "255".ToByte());
        Assert.Equal(1.5f, "1.5".ToFloat());
        // The array holds a null, so Contains must be able to match a null element.
        Assert.True(new[] { "a", null, "b" }.Contains<string>(null));
        Assert.False(new[] { 1, 2 }.Contains(3));
        Assert.Equal(0x12345678u, ByteUtil.BytesToUint(ByteUtil.UintToBytes(0x12345678u)));
        // Bytes come out least significant first: 0x12345678 becomes 78 56 34 12.
        Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, ByteUtil.UintToBytes(0x12345678u));
        // The expected value is the MD5 digest of "abc" as lowercase hex with no separators.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Utils.MD5Encrypt("abc"));
    }

    [Fact]
    public void EmptyStringsConvertToZeroAndNonNumericOnesThrow()
    {
        // Empty and null strings give zero instead of throwing. Text that isn't a number, or is
        // out of range for the type, still throws: 256 overflows a byte.
        Assert.Equal(0, "".ToInt32());
        Assert.Equal(0, ((string)null).ToInt64());
        Assert.Equal(0f, "".ToFloat());
        Assert.Throws<FormatException>(() => "abc".ToInt32());
        Assert.Throws<OverflowException>(() => "256".ToByte());
    }

    [Fact]
    public void RealEqualToleratesFloatRoundingOnly()
    {
        // BitIncrement gives the next representable float above 1000.1, one rounding step away,
        // and the two must compare equal. A 0.1 gap must not, and neither may an offset of 3e-7
        // from zero.
        Assert.True(new Vector3(1000.1f, 0, 0).RealEqual(new Vector3(MathF.BitIncrement(1000.1f), 0, 0)));
        Assert.False(new Vector3(1000.1f, 0, 0).RealEqual(new Vector3(1000.2f, 0, 0)));
        Assert.False(new Vector3(0, 0.0000003f, 0).RealEqual(Vector3.zero));
    }

    [Fact]
    public void GetOrAddComponentNeverAddsTwice()
    {
        GameHost.Boot();
        var go = new GameObject("ext");
        var first = go.GetOrAddComponent<UIBase>();
        Assert.Same(first, go.transform.GetOrAddComponent<UIBase>());
        Assert.Same(first, go.GetOrAddComponent(typeof(UIBase)));
        // Each call, whether from the GameObject, from its Transform or by Type, must return the
        // first component, so exactly one UIBase remains.
        Assert.Single(go.GetComponents<UIBase>());
        UnityEngine.Object.DestroyImmediate(go);
    }

    [Fact]
    public void StringToDictSplitsPairs()
    {
        // Pairs split on '&' and then on the first '=' only. So "token=a=b" keeps "a=b" as its
        // value, and "flag", which has no '=', maps to an empty string.
        var dict = "channel_userid=9&token=a=b&flag".StringToDict();
        Assert.Equal("9", dict["channel_userid"]);
        Assert.Equal("a=b", dict["token"]);
        Assert.Equal(string.Empty, dict["flag"]);
    }
}
