// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes: ObscuredInt, ObscuredFloat,
// ObscuredDouble and ObscuredBool keep their value XORed with a random key in memory and convert
// implicitly both ways; ObscuredPrefs stores through PlayerPrefs with key and text obscured.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    internal static class Keys
    {
        private static readonly System.Random random = new System.Random();
        internal static long Next() => random.NextInt64();
    }

    public struct ObscuredInt
    {
        /// <summary>
        /// No fake value or cheating-detector hook is kept here, unlike Anti-Cheat Toolkit's
        /// obscured types, which can report memory tampering to ObscuredCheatingDetector.
        /// </summary>
        private int key, hidden;
        public static implicit operator ObscuredInt(int value)
        {
            int key = (int)Keys.Next();
            return new ObscuredInt { key = key, hidden = value ^ key };
        }
        public static implicit operator int(ObscuredInt o) => o.hidden ^ o.key;
        public override string ToString() => ((int)this).ToString(CultureInfo.InvariantCulture);
    }

    public struct ObscuredFloat
    {
        private int key, hidden;
        public static implicit operator ObscuredFloat(float value)
        {
            int key = (int)Keys.Next();
            return new ObscuredFloat { key = key, hidden = BitConverter.SingleToInt32Bits(value) ^ key };
        }
        public static implicit operator float(ObscuredFloat o) => BitConverter.Int32BitsToSingle(o.hidden ^ o.key);
        public override string ToString() => ((float)this).ToString(CultureInfo.InvariantCulture);
    }

    public struct ObscuredDouble
    {
        private long key, hidden;
        public static implicit operator ObscuredDouble(double value)
        {
            long key = Keys.Next();
            return new ObscuredDouble { key = key, hidden = BitConverter.DoubleToInt64Bits(value) ^ key };
        }
        public static implicit operator double(ObscuredDouble o) => BitConverter.Int64BitsToDouble(o.hidden ^ o.key);
        public override string ToString() => ((double)this).ToString(CultureInfo.InvariantCulture);
    }

    public struct ObscuredBool
    {
        private byte key, hidden;
        public static implicit operator ObscuredBool(bool value)
        {
            byte key = (byte)(Keys.Next() | 1);
            return new ObscuredBool { key = key, hidden = (byte)((value ? 1 : 0) ^ key) };
        }
        public static implicit operator bool(ObscuredBool o) => (o.hidden ^ o.key) == 1;
        public override string ToString() => ((bool)this).ToString();
    }

    public static class ObscuredPrefs
    {
        /// <summary>
        /// This stub only XORs with a fixed mask and Base64-encodes, with no device lock;
        /// Anti-Cheat Toolkit's ObscuredPrefs can lock saved values to one device.
        /// </summary>
        private const string Mask = "ObscuredPrefs";

        public static void SetString(string key, string value) => PlayerPrefs.SetString(Hide(key), Hide(value));

        public static string GetString(string key, string defaultValue)
        {
            string hiddenKey = Hide(key);
            return PlayerPrefs.HasKey(hiddenKey) ? Show(PlayerPrefs.GetString(hiddenKey, "")) : defaultValue;
        }

        private static string Hide(string text) => Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(text)));
        private static string Show(string text) => Encoding.UTF8.GetString(Xor(Convert.FromBase64String(text)));

        private static byte[] Xor(byte[] data)
        {
            for (int i = 0; i < data.Length; i++) data[i] ^= (byte)Mask[i % Mask.Length];
            return data;
        }
    }
}
