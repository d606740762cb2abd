namespace TTR01U25
{
    /// <summary>
    /// Чтение чисел из массива байт: be - старший байт первым, le - младший байт первым.
    /// </summary>
    internal static class BELE
    {
        internal static int be2u16(byte[] bbb, int i)
        {
            return (bbb[i] << 8) | bbb[i + 1];
        }

        internal static int be2i32(byte[] bbb, int i)
        {
            return (bbb[i] << 24) | (bbb[i + 1] << 16) | (bbb[i + 2] << 8) | bbb[i + 3];
        }

        internal static uint le2u32(byte[] bbb, int i)
        {
            return (uint)(bbb[i] | (bbb[i + 1] << 8) | (bbb[i + 2] << 16) | (bbb[i + 3] << 24));
        }
    }
}
