/*
 * Generates an arithmetic progression task. setVariables draws a first term, a term count and a
 * common difference in ranges set by difficulty. useCalculatingFunctions then computes the n-th
 * term and the sum, and outputValue picks one of them.
 */
using UnityEngine;
using tabletText;

namespace calculateProg
{
    public class CalculateProgression
    {
        // Difficulty of the generated task
        // 0 - Easiest Task
        // 1 - Normal Task
        // 2 - Hardest Task - values may be negative
        public static int difficulty = 1;
        public static int output;

        public int calculateSN(int n, int a1, int an)
        {
            // Sum of n terms: n 4, a1 2, an 11 give (13*4)/2 = 26. For integer progressions
            // (a1+an)*n equals n(2a1+(n-1)d), which is always even, so the division is exact.
            return ((a1 + an) * n) / 2;
        }

        public int calculateAN(int n, int a1, int d)
        {
            // n-th term: a1 2, n 4, d 3 give 2 + 3*3 = 11.
            return a1 + (n - 1) * d;
        }

        public int[] setVariables(int difficulty)
        {
            System.Random random = new System.Random();
            int[] variables = new int[3];

            if (difficulty == 0){
                // Upper bounds of Next are exclusive: difficulty 0 gives a1 and d in 0..5 and n in
                // 1..5.
                variables[0] = random.Next(6);
                variables[1] = random.Next(1, 6);
                variables[2] = random.Next(6);
            } else if (difficulty == 1) {
                variables[0] = random.Next(51);
                variables[1] = random.Next(1, 21);
                variables[2] = random.Next(16);
            } else if (difficulty == 2){
                // Difficulty 2 gives a1 in -40..225, n in -19..60 and d in -14..75; n is drawn
                // again while it is zero, but negative counts remain possible.
                variables[0] = random.Next(-40, 226);
                variables[1] = random.Next(-19, 61);
                variables[2] = random.Next(-14, 76);
                while (variables[1] == 0)
                {
                    variables[1] = random.Next(-19, 61);
                }
            }
            // Any other difficulty leaves all three values at zero.
            return variables;
        }

        public int[] useCalculatingFunctions()
        {
            // Uses the static difficulty field, not a parameter; the slots map to a1, n and d in
            // that order.
            int[] variables = setVariables(difficulty);
            int a1 = variables[0];
            int n = variables[1];
            int d = variables[2];

            Debug.Log(a1);
            Debug.Log(n);
            Debug.Log(d);

            int an = calculateAN(n, a1, d);
            int sn = calculateSN(n, a1, an);
            return new[] {an, sn};
        }
        
        /// <summary>
        /// outputType 0 returns the n-th term, 1 the sum and anything else -1; each call draws a
        /// new task, so two calls give values from different progressions.
        /// </summary>
        public int outputValue(byte outputType) 
        {
            int[] values = useCalculatingFunctions();
            if (outputType == 0)
            {
                return values[0];

            }
            else if (outputType == 1)
            {
                return values[1];
            }
            else
            {
                return -1;
            }
        }
    }
}
