using System;

namespace Bribevia.ModulAnalizSql.Classes.Uzytki.Hashe
{
    internal static class Crc32
    {
        /// <summary>
        /// Zwraca sumę CRC-32 bajtów jako osiem wielkich cyfr szesnastkowych.
        /// </summary>
        public static string GetBytesCRC32(byte[] bajty)
        {
            return System.IO.Hashing.Crc32.HashToUInt32(new ReadOnlySpan<byte>(bajty)).ToString("X8");
        }
    }
}
