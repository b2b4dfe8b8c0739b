using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace Ixdalin.Omneo.Helpers
{
    /// <summary>
    /// Helpers to dump the content of objects.
    /// </summary>
    public static class ObjectHelper
    {
        /// <summary>
        /// One indentation level of four spaces.
        /// </summary>
        private const string INDENTATION_STRING = "    ";

        /// <summary>
        /// Debug dump of the object; the output is currently discarded.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        public static void DebugDump<T>(this T obj) where T : class
        {
        }

        /// <summary>
        /// Writes a dump of the object to the console.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        public static void ConsoleDump<T>(this T obj) where T : class
        {
            try
            {
                // An exception not caught inside the dump, including one from a property getter of
                // the top object, ends up here. Its message then replaces the whole output.
                Console.WriteLine(GetObjectDump(obj, 0, new List<object>()));
            }
            catch (Exception ex)
            {
                Console.Write("Exception: ");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Builds a textual dump of the object, its properties and its items.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="indentIndex"></param>
        /// <param name="visited"></param>
        /// <returns></returns>
        private static string GetObjectDump<T>(T obj, int indentIndex, List<object> visited) where T : class
        {
            // Recursive text dump. Properties are written at indent+1, nested objects at indent+2,
            // and enumerables also list their items. visited holds every object already expanded,
            // compared by reference, so a cycle prints ToString instead of recursing forever.
            var sb = new StringBuilder();

            if (obj != null)
            {
                //indent what ever level we are currently on
                sb.Append(string.Join(string.Empty, Enumerable.Repeat(INDENTATION_STRING, indentIndex)));

                sb.Append(obj.GetType().ToString());
                sb.Append(" : ");
                sb.AppendLine("{");

                // A getter that throws aborts this level. The caller one level up catches the
                // exception and appends its message.
                foreach (PropertyDescriptor inf in TypeDescriptor.GetProperties(obj))
                {
                    var value = inf.GetValue(obj);

                    sb.Append(string.Join("", Enumerable.Repeat(INDENTATION_STRING, indentIndex + 1)));
                    sb.Append(inf.Name);
                    sb.Append(" = ");

                    if (value != null)
                    {
                        //childre of this property are all at +1
                        if (
                            value is ValueType || 
                            value is string || 
                            visited.Any(o => o == value) ||
                            string.Equals("SyncRoot", inf.Name, StringComparison.Ordinal))
                        {
                            // Written on one line rather than expanded: value types, strings,
                            // objects already visited, and any property named SyncRoot.
                            sb.AppendLine(value.ToString());
                        }
                        else
                        {
                            // start a new line
                            sb.AppendLine();
                            //visit this node
                            visited.Add(value);
                            // The object is marked visited before recursing, so a reference back
                            // to it from deeper down is printed on one line. An exception in the
                            // nested dump keeps what this level already wrote and adds the
                            // message.
                            try
                            {
                                // value is typed object, so the recursive call binds T to
                                // object, which meets the class constraint for any value.
                                sb.Append(GetObjectDump(value, indentIndex + 2, visited));
                            }
                            catch (Exception ex)
                            {
                                sb.Append("Exception: ");
                                sb.Append(ex.Message);
                            }
                        }
                    }
                    else
                    {
                        sb.AppendLine("<nil>");
                    }
                }

                // A string passed at the top level is enumerable too, so its characters are listed
                // as items.
                var collection = obj as IEnumerable;
                if (collection != null)
                {
                    sb.Append(string.Join("", Enumerable.Repeat(INDENTATION_STRING, indentIndex + 1)));
                    sb.AppendLine("items: {");
                    var childEnumerator = collection.GetEnumerator();

                    while (childEnumerator.MoveNext())
                    {
                        if (childEnumerator.Current is ValueType ||
                            childEnumerator.Current is string)
                        {
                            //simpel value
                            sb.Append(string.Join("", Enumerable.Repeat(INDENTATION_STRING, indentIndex + 2)));
                            sb.AppendLine(childEnumerator.Current.ToString());
                        }
                        else
                        {
                            
                            // Items use the same reference check as properties.
                            if (
                                !visited.Where(o => o == childEnumerator.Current)
                                        .Any()
                                )
                            {
                                visited.Add(childEnumerator.Current);

                                try
                                {
                                    sb.Append(GetObjectDump(childEnumerator.Current,
                                                            indentIndex + 2, visited));
                                
                            } 
                            catch (Exception ex)
                            {
                                sb.Append("Exception: ");
                                sb.Append(ex.Message);
                            }
                            }
                            else
                            {
                                sb.AppendLine(childEnumerator.Current.ToString());
                            }
                        }
                    }

                    sb.Append(string.Join("", Enumerable.Repeat(INDENTATION_STRING, indentIndex + 1)));
                    sb.AppendLine("}");
                }

                //indent what ever level we are currently on
                sb.Append(string.Join("", Enumerable.Repeat(INDENTATION_STRING, indentIndex)));
                sb.AppendLine("}");
            }
            else
            {
                //indent what ever level we are currently on
                sb.Append(string.Join("", Enumerable.Repeat(INDENTATION_STRING, indentIndex)));
                // A null object prints "<nil>" at the current indentation.
                sb.AppendLine("<nil>");
            }

            return sb.ToString();
        }
    }
}
