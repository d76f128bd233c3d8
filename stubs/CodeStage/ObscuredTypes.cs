// Stand-in for CodeStage Anti-Cheat Toolkit's obscured types, written for this project from the game's callers:
// each value is kept XOR-ed with a random key of its own and is read back through implicit conversions.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	static class ObscuredKey
	{
		public static int NewInt() { return Random.Shared.Next(int.MinValue, int.MaxValue) | 1; }
		public static long NewLong() { return Random.Shared.NextInt64() | 1; }
	}

	public struct ObscuredInt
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

		public override string ToString() { return Value.ToString(); }
	}

	public struct ObscuredDouble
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

		public override string ToString() { return Value.ToString(); }
	}

	public struct ObscuredBool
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

		public override string ToString() { return Value.ToString(); }
	}
}
