// Stands in for the Anti-Cheat Toolkit's obscured types: ObscuredInt keeps its value XOR-encoded
// with a random per-instance key in memory, and ObscuredString.EncryptDecrypt is the symmetric
// XOR encoding the save data uses for its flag names.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredInt : IFormattable
	{
		public int currentCryptoKey;
		public int hiddenValue;

		private ObscuredInt(int value)
		{
			currentCryptoKey = System.Random.Shared.Next(1, int.MaxValue);
			hiddenValue = value ^ currentCryptoKey;
		}

		private int Value
		{
			get { return hiddenValue ^ currentCryptoKey; }
		}

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt(value);
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.Value;
		}

		public override string ToString()
		{
			return Value.ToString();
		}

		public string ToString(string format, IFormatProvider provider)
		{
			return Value.ToString(format, provider);
		}
	}

	public static class ObscuredString
	{
		private const string DefaultKey = "DCSaveKey";

		/// <summary>XORs each char with the key's chars in turn; applying it twice gives the value back.</summary>
		public static string EncryptDecrypt(string value)
		{
			if (string.IsNullOrEmpty(value)) return value;
			string key = DefaultKey;
			char[] result = new char[value.Length];
			for (int i = 0; i < value.Length; i++) result[i] = (char)(value[i] ^ key[i % key.Length]);
			return new string(result);
		}
	}
}
