namespace Calbelia.Harmony.Web.Driver.Builder.Helper {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Builder;

    /// <summary>
    /// Class for calculation helper function
    /// </summary>
    public static class CalcExpression {

        private const char ConstantLeftBracket = '(';
        private const char ConstantRightBracket = ')';

        /// <summary>
        /// General method for calculation issues
        /// </summary>
        /// <returns>value of expression</returns>
        public static string GetValue(string expression, IDictionary<string, string> dictionary) {
            var operators = new char[] {
                '+',
                '-',
                '*',
                '/',
                ConstantLeftBracket,
                ConstantRightBracket
            };

            // The last + or - outside brackets, else the last * or /, splits the expression, so
            // evaluation runs left to right with * and / first: "2*3+4" is 10, and "8-2-1" is 5.
            int count = FindSplitOperator(expression, operators);
            if (count != -1) {
                char opchar = expression[count];
                string operandA = null;
                if (opchar == ConstantLeftBracket) {
                    //handle brackets by recursive calling this method
                    int count2 = FindClosingBracket(expression, count);
                    if (count2 == -1) {
                        throw new RomBuildException("DS3000",
                                                    "CalcExpression: brackets not paired in expression");
                    }
                    string expr1 = expression.Substring(count + 1, count2 - (count + 1));
                    operandA = GetValue(expr1, dictionary);
                    expression = expression.Substring(count2 + 1).Trim();
                    if (expression.Length < 1) {
                        return operandA;
                    }
                    // After a bracketed group the next character must be an operator; if none is
                    // found, count is -1 and indexing throws.
                    count = expression.IndexOfAny(operators);
                    opchar = expression[count];
                }
                else {
                    if (opchar == ConstantRightBracket) {
                        //more closing brackets than opening ones
                        throw new RomBuildException("DS3000",
                                                    "CalcExpression: brackets not paired in expression");
                    }
                    operandA = expression.Substring(0, count).Trim();
                    if (operandA.IndexOfAny(operators) != -1) {
                        operandA = GetValue(operandA, dictionary);
                    }
                }
                // Each side is evaluated recursively when it still holds an operator.
                string operandB = expression.Substring(count + 1).Trim();

                if (operandB.IndexOfAny(operators) != -1) {
                    operandB = GetValue(operandB, dictionary);
                }

                // Operands may be "%%name%%" variables, which are resolved through the dictionary
                // before they are converted to numbers.
                var number1 = Utility.StringUtility.StringToNumber(GetValueFromDict(operandA, dictionary));

                int number2 = Utility.StringUtility.StringToNumber(GetValueFromDict(operandB, dictionary));

                CalcOperator op = GetOperator(opchar, operators);

                int result = Calculate(number1, op, number2);

                return Convert.ToString(result, CultureInfo.CurrentCulture);
            }
            return GetValueFromDict(expression, dictionary);
        }

        /// <summary>
        /// Calculate operand A with operand B
        /// </summary>
        /// <param name="operandA">operand A</param>
        /// <param name="op">operator</param>
        /// <param name="operandB">operand B</param>
        /// <returns>result</returns>
        private static int Calculate(int operandA, CalcOperator op, int operandB) {
            switch (op) {
                case CalcOperator.Plus://"+":
                    return operandA + operandB;
                case CalcOperator.Minors://"-":
                    return operandA - operandB;
                case CalcOperator.Times://"*":
                    return operandA * operandB;
                case CalcOperator.Divides://"/":
                    // Dividing by zero raises DivideByZeroException, and the result is truncated
                    // toward zero.
                    return operandA / operandB;
                default:
                    throw new RomBuildException("DS3000",
                                                "CalcExpression: unsupported operator type");
            }
        }

        ///<summary>
        /// Get value of variable or just return value.
        ///</summary>
        ///<param name="key"> value string or variable</param>
        ///<param name="dict"> dict reference in binder </param>
        ///
        ///<returns> variable value or returns value itself.</returns>
        private static string GetValueFromDict(string key, IDictionary<string, string> dict) {
            if (key.StartsWith("%%", StringComparison.Ordinal)) {
                try {
                    int indexOfTag = "%%".Length;
                    // Strips two characters from each end, so "%%len%%" looks up "len" whatever
                    // the closing characters are.
                    string value = key.Substring(indexOfTag, key.Length - (2 * indexOfTag));
                    return dict[value];
                }
                catch (Exception) {
                    // A missing key, or a key too short to strip, is reported as an unresolved
                    // dependency.
                    throw new RomBuildException("DS3000",
                                                String.Format(CultureInfo.CurrentCulture,
                                                              "CalcExpression: unresolved external dependency: {0}",
                                                              key));
                }
            }
            return key;
        }

        /// <summary>
        /// Find the closing bracket paired with the opening bracket at start
        /// </summary>
        /// <param name="expression">expression text</param>
        /// <param name="start">index of the opening bracket</param>
        /// <returns>index of the paired closing bracket, or -1</returns>
        private static int FindClosingBracket(string expression, int start) {
            int depth = 0;
            for (int i = start; i < expression.Length; i++) {
                if (expression[i] == ConstantLeftBracket) {
                    depth++;
                }
                else if (expression[i] == ConstantRightBracket && --depth == 0) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Find the operator that splits the expression
        /// </summary>
        /// <param name="expression">expression text</param>
        /// <param name="operators">standard array of operators</param>
        /// <returns>index of the last + or - outside brackets, else of the last * or /, else of the first operator or bracket, or -1</returns>
        private static int FindSplitOperator(string expression, char[] operators) {
            int depth = 0;
            int additive = -1;
            int multiplicative = -1;
            for (int i = 0; i < expression.Length; i++) {
                if (expression[i] == ConstantLeftBracket) {
                    depth++;
                }
                else if (expression[i] == ConstantRightBracket) {
                    depth--;
                }
                else if (depth == 0 && (expression[i] == '+' || expression[i] == '-')) {
                    additive = i;
                }
                else if (depth == 0 && (expression[i] == '*' || expression[i] == '/')) {
                    multiplicative = i;
                }
            }
            if (additive != -1) {
                return additive;
            }
            return multiplicative != -1 ? multiplicative : expression.IndexOfAny(operators);
        }

        /// <summary>
        /// Get operator by key
        /// </summary>
        /// <param name="opchar">operate char</param>
        /// <param name="operators">standard array of operators</param>
        /// <returns>the operator enum</returns>
        private static CalcOperator GetOperator(char opchar, char[] operators) {
            for (int i = 0; i < operators.Length; i++) {
                if (operators[i] == opchar) {
                    // The enum value is the operator's index in the array, so CalcOperator must
                    // list +, -, *, / in this order.
                    return (CalcOperator) i;
                }
            }
            throw new RomBuildException("DS3000",
                                        String.Format(CultureInfo.CurrentCulture,
                                                      "CalcExpression: unsupported operator {0}", opchar));
        }
    }
}
