using System;

namespace DRADAVAN
{
    public static class Conv
    {
        /// <summary>
        /// The number in theText, or theDefault when the text is empty or not a number.
        /// </summary>
        public static Int32 StringToInt32(String theText, Int32 theDefault)
        {
            Int32 aResult;
            if (Int32.TryParse(theText, out aResult)) return aResult;
            return theDefault;
        }  // public static Int32 StringToInt32()

        /// <summary>
        /// True or false when theText is one of the comma-separated words of theTrueWords or
        /// theFalseWords (any case), else theDefault.
        /// </summary>
        public static Boolean ConvertToBoolean(String theText, Boolean theDefault, String theTrueWords, String theFalseWords)
        {
            if (theText == null) return theDefault;
            String aText = theText.Trim();
            if (IsListed(aText, theTrueWords)) return true;
            if (IsListed(aText, theFalseWords)) return false;
            return theDefault;
        }  // public static Boolean ConvertToBoolean()

        public static String ConvertToString(Boolean theValue, String theTrueText, String theFalseText)
        {
            return theValue ? theTrueText : theFalseText;
        }  // public static String ConvertToString()

        private static Boolean IsListed(String theText, String theWords)
        {
            foreach (String aWord in theWords.Split(','))
            {
                if (String.Equals(aWord.Trim(), theText, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }  // private static Boolean IsListed()

    }  // public static class Conv
}  // namespace DRADAVAN
