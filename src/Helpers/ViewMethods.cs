namespace Peach.Dashboard.KPI.Helpers
{
    public static class ViewMethods
    {

        /// <summary>
        /// Will return the number of characters specified in maxLength from the input
        /// string value if the value is populated, otherwise it will return the initial input value.
        /// </summary>
        /// <param name="value">The string the user wants to truncate</param>
        /// <param name="maxLength">The max number of characters to return</param>
        /// <returns></returns>
        public static string Truncate(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }


    }
}
