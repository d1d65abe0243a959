/*
 * Renders Handlebars templates with two custom helpers. ifCompare is a block helper that chooses
 * between its body and its else part by comparing two values. sumAsCurrency adds up to five
 * numbers and prints the total with a currency symbol. CompileTemplateWithHelpers registers both
 * helpers on the static Handlebars class on every call and then compiles the template, and
 * MergeDataIntoTemplate compiles and applies the data object in one step. Helper misuse is
 * reported as text written into the rendered output, except for number parsing, which throws.
 */
using System;
using HandlebarsDotNet;
using Newtonsoft.Json.Linq;

namespace Middleware.Common
{
    public class TemplateTools
    {

        public HandlebarsTemplate<object, object> CompileTemplateWithHelpers(string template, string currencySymbol)
        {
            // Expects exactly three arguments: left value, operator string and right value, as in
            // {{#ifCompare total ">" 100}}...{{else}}...{{/ifCompare}}.
            Handlebars.RegisterHelper("ifCompare", (writer, options, context, args) =>
            {
                if (args.Length != 3)
                {
                    writer.Write("ifCompare:Wrong number of arguments");
                    return;
                }

                // An argument counts as undefined when it is null or an unresolved binding,
                // detected by type name. The message then replaces the block's output.
                if (args[0] == default || args[0].GetType().Name == "UndefinedBindingResult")
                {
                    writer.Write("ifCompare:args[0] undefined");
                    return;
                }
                if (args[1] == default || args[1].GetType().Name == "UndefinedBindingResult")
                {
                    writer.Write("ifCompare:args[1] undefined");
                    return;
                }
                if (args[2] == default || args[2].GetType().Name == "UndefinedBindingResult")
                {
                    writer.Write("ifCompare:args[2] undefined");
                    return;
                }

                // Only the left value chooses the mode. A plain string, or a JSON value that is
                // neither integer nor float, triggers text comparison; everything else is parsed
                // as a number.
                if (args[0].GetType().Name == "String" || (args[0] is JValue jValue && jValue.Type != JTokenType.Integer && jValue.Type != JTokenType.Float))
                {
                    string value1 = args[0].ToString();
                    string value2 = args[2].ToString();

                    // An operator other than >, <, =, ==, != and <> matches no case, so neither
                    // the body nor the else part is rendered.
                    switch (args[1].ToString())
                    {
                        // In text mode, > and < compare lengths, not alphabetical order: "abc" >
                        // "zz" is true because 3 > 2.
                        case ">":
                            if (value1.Length > value2.Length)
                            {
                                options.Template(writer, context);
                                return;
                            }
                            else
                            {
                                options.Inverse(writer, context);
                                return;
                            }

                        case "==":
                        case "=":
                            // Equality in text mode is a case-sensitive ordinal string comparison.
                            if (value1 == value2)
                            {
                                options.Template(writer, context);
                                return;
                            }
                            else
                            {
                                options.Inverse(writer, context);
                                return;
                            }

                        case "<":
                            if (value1.Length < value2.Length)
                            {
                                options.Template(writer, context);
                                return;
                            }
                            else
                            {
                                options.Inverse(writer, context);
                                return;
                            }

                        case "!=":
                        case "<>":
                            if (value1 != value2)
                            {
                                options.Template(writer, context);
                                return;
                            }
                            else
                            {
                                options.Inverse(writer, context);
                                return;
                            }
                    }
                }
                else
                {
                    // Both sides go through float.Parse of their text, which uses the current
                    // culture. It throws FormatException when the right value is not numeric, for
                    // example a left value of 5 with a right value of "abc".
                    float value1 = float.Parse(args[0].ToString());
                    float value2 = float.Parse(args[2].ToString());

                    switch (args[1].ToString())
                    {
                        case ">":
                            if (value1 > value2)
                            {
                                options.Template(writer, context);
                                return;
                            }
                            else
                            {
                                options.Inverse(writer, context);
                                return;
                            }

                        case "==":
                        case "=":
                            if (value1 == value2)
                            {
                                options.Template(writer, context);
                                return;
                            }
                            else
                            {
                                options.Inverse(writer, context);
                                return;
                            }

                        case "<":
                            if (value1 < value2)
                            {
                                options.Template(writer, context);
                                return;
                            }
                            else
                            {
                                options.Inverse(writer, context);
                                return;
                            }

                        case "!=":
                        case "<>":
                            if (value1 != value2)
                            {
                                options.Template(writer, context);
                                return;
                            }
                            else
                            {
                                options.Inverse(writer, context);
                                return;
                            }
                    }
                }
            });

            // Sums up to five arguments. The first is required, later ones that are null or
            // undefined are skipped, and any beyond the fifth are ignored.
            Handlebars.RegisterHelper("sumAsCurrency", (writer, context, args) =>
            {
                float sum = 0;

                if (args.Length == 0)
                {
                    writer.Write("sumAsCurrency:At least one argument is required");
                    return;
                }
                if (args[0] == default || args[0].GetType().Name == "UndefinedBindingResult")
                {
                    writer.Write("sumAsCurrency:args[0] undefined");
                    return;
                }

                // Each argument is parsed from its text with float.Parse, so a non-numeric value
                // throws instead of writing a message.
                sum = sum + float.Parse(args[0].ToString());

                if ((args.Length >= 2) && (args[1] != default && args[1].GetType().Name != "UndefinedBindingResult"))
                {
                    sum = sum + float.Parse(args[1].ToString());
                }

                if ((args.Length >= 3) && (args[2] != default && args[2].GetType().Name != "UndefinedBindingResult"))
                {
                    sum = sum + float.Parse(args[2].ToString());
                }

                if ((args.Length >= 4) && (args[3] != default && args[3].GetType().Name != "UndefinedBindingResult"))
                {
                    sum = sum + float.Parse(args[3].ToString());
                }

                if ((args.Length >= 5) && (args[4] != default && args[4].GetType().Name != "UndefinedBindingResult"))
                {
                    sum = sum + float.Parse(args[4].ToString());
                }

                // The symbol is prefixed to a custom format with two fixed decimals and no forced
                // integer digit. With "$", 12.5 + 3 prints "$15.50" and 0.5 prints "$.50".
                writer.Write(sum.ToString(currencySymbol + "########.00"));
            });

            return Handlebars.Compile(template);
        }

        public string MergeDataIntoTemplate(string template, object data, string currencySymbol)
        {
            // The template is compiled anew, and the helpers re-registered, on every merge call.
            HandlebarsTemplate<object, object> compiledTemplate = CompileTemplateWithHelpers(template, currencySymbol);
            return compiledTemplate(data);
        }
    }
}
