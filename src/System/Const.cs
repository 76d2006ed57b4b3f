namespace System
{
    public static class Const
    {
        /// <summary>
        /// 链接颜色 R, G, B
        /// </summary>
        public static readonly int[] LinkColor = new int[] { 0, 157, 223 };
    }
}
