// Stand-in for CodeStage Anti-Cheat Toolkit's obscured types, written for this project from the game's callers:
// each value is kept XOR-ed with a random key of its own and is read back through implicit conversions.
using System;
using System.Globalization;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	static class ObscuredKey
	{
		public static int NewInt() { return Random.Shared.Next(int.MinValue, int.MaxValue) | 1; }
		public static long NewLong() { return Random.Shared.NextInt64() | 1; }
	}

	public struct ObscuredInt : IEquatable<ObscuredInt>, IFormattable
	{
		int key, hidden;

		ObscuredInt(int value)
		{
			key = ObscuredKey.NewInt();
			hidden = value ^ key;
		}

		int Value { get { return hidden ^ key; } }

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt value) { return value.Value; }
		public static ObscuredInt operator ++(ObscuredInt value) { return value.Value + 1; }
		public static ObscuredInt operator --(ObscuredInt value) { return value.Value - 1; }

		public bool Equals(ObscuredInt other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is ObscuredInt other && Equals(other); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }
		public string ToString(string format) { return Value.ToString(format); }
		public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }
	}

	public struct ObscuredDouble : IEquatable<ObscuredDouble>, IFormattable
	{
		long key, hidden;

		ObscuredDouble(double value)
		{
			key = ObscuredKey.NewLong();
			hidden = BitConverter.DoubleToInt64Bits(value) ^ key;
		}

		double Value { get { return BitConverter.Int64BitsToDouble(hidden ^ key); } }

		public static implicit operator ObscuredDouble(double value) { return new ObscuredDouble(value); }
		public static implicit operator double(ObscuredDouble value) { return value.Value; }
		public static ObscuredDouble operator ++(ObscuredDouble value) { return value.Value + 1; }
		public static ObscuredDouble operator --(ObscuredDouble value) { return value.Value - 1; }

		public bool Equals(ObscuredDouble other) { return Value.Equals(other.Value); }
		public override bool Equals(object obj) { return obj is ObscuredDouble other && Equals(other); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }
		public string ToString(string format) { return Value.ToString(format); }
		public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }
	}

	public struct ObscuredFloat : IEquatable<ObscuredFloat>, IFormattable
	{
		int key, hidden;

		ObscuredFloat(float value)
		{
			key = ObscuredKey.NewInt();
			hidden = BitConverter.SingleToInt32Bits(value) ^ key;
		}

		float Value { get { return BitConverter.Int32BitsToSingle(hidden ^ key); } }

		public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
		public static implicit operator float(ObscuredFloat value) { return value.Value; }
		public static ObscuredFloat operator ++(ObscuredFloat value) { return value.Value + 1; }
		public static ObscuredFloat operator --(ObscuredFloat value) { return value.Value - 1; }

		public bool Equals(ObscuredFloat other) { return Value.Equals(other.Value); }
		public override bool Equals(object obj) { return obj is ObscuredFloat other && Equals(other); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }
		public string ToString(string format) { return Value.ToString(format); }
		public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }
	}

	public struct ObscuredBool : IEquatable<ObscuredBool>
	{
		int key, hidden;

		ObscuredBool(bool value)
		{
			key = ObscuredKey.NewInt();
			hidden = (value ? 1 : 0) ^ key;
		}

		bool Value { get { return (hidden ^ key) != 0; } }

		public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
		public static implicit operator bool(ObscuredBool value) { return value.Value; }

		public bool Equals(ObscuredBool other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is ObscuredBool other && Equals(other); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }
	}
}
