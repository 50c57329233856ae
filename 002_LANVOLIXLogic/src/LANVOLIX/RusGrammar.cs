using System;


namespace LANVOLIX
{
    /// <summary>
    /// Класс для работы с русским текстом.
    /// </summary>
    public static class RusGrammar
    {
        /// <summary>
        /// Получить нужную форму фразы.
        /// </summary>
        /// <returns>Нужная фраза как строка.</returns>
        /// <param name="number">Число.</param>
        /// <param name="variants">Целочисленный массив с тремя разными формами склонения слова.</param>
		public static string NumberAndNounGetPhrase(int number, string[] variants)
        {
            // Needs exactly three forms, in the order: one, two to four, five or more. Any other
            // input logs a message and returns an empty string.
            if (variants != null && variants.Length == 3)
            {
                int indexVariant = 0;
                // Uses the last digit and the tens digit. For example, 22 gives form 1, 12 gives
                // form 2 because the tens digit is 1, 20 gives form 2, and 21 gives form 0.
                int lastDigit = number % 10;
                int tensDigit = (number / 10) % 10;
                if (lastDigit > 1 && lastDigit < 5)
                {
                    indexVariant = 1;
                }
                // Checked after the 2-4 rule so that 12-14 become form 2. Negative numbers produce
                // negative digits and fall back to form 0.
                if ((tensDigit == 1) || (lastDigit >= 5) || (lastDigit == 0))
                {
                    indexVariant = 2;
                }
                return number + " " + variants[indexVariant];
            }
            else
            {
                Console.WriteLine("NumberAndNounGetPhrase: invalid array!");
                return string.Empty;
            }
        }
    }
}
