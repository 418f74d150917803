// Stand-in for CodeStage's anti-cheat types: they only hold their value, with the conversions and
// operators that the scripts use.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>
	/// The value sits here as a plain int; CodeStage's ObscuredInt keeps it encrypted in memory
	/// under a key.
	/// </summary>
	public struct ObscuredInt
	{
		readonly int value;
		ObscuredInt(int value) { this.value = value; }
		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt o) { return o.value; }
		public static ObscuredInt operator ++(ObscuredInt o) { return new ObscuredInt(o.value + 1); }
		public static ObscuredInt operator --(ObscuredInt o) { return new ObscuredInt(o.value - 1); }
		public override string ToString() { return value.ToString(); }
		public string ToString(string format) { return value.ToString(format); }
	}

	public sealed class ObscuredString
	{
		readonly string value;
		ObscuredString(string value) { this.value = value; }
		public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString(value); }
		public static implicit operator string(ObscuredString o) { return o?.value; }
		public override string ToString() { return value; }
	}
}

namespace CodeStage.AntiCheat.Storage { internal static class Placeholder { } }
