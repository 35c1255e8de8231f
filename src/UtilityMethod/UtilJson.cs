/*
 * Converts between JSON and objects. Serialization and typed deserialization go straight through
 * Newtonsoft.Json. The list converters parse a JSON array and fill each element's instance by
 * reflection, copying every key that matches a property name. ConvertToObjectListEx picks each
 * element's class from its TypeName key in the model assembly loaded once into the static field.
 * The GetProperty helpers skip parsing and pull one value from the raw text with a regular
 * expression, and conversion failures are rethrown as a plain Exception whose message carries the
 * input JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DorriRo.Core.UtilityMethod
{
    public class UtilJson
    {
        /// <summary>
        /// Assembly.LoadFrom resolves this relative path against the current directory when the
        /// class is first used; if loading fails, every member of the class throws a type
        /// initialization error.
        /// </summary>
        private static Assembly assembly = Assembly.LoadFrom("DorriRo.Model.dll");

        /// <summary>
        /// 转换对象数据集
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="resultJson"></param>
        /// <returns></returns>
        public static List<T> ConvertToObjectList<T>(string resultJson)
        {
            List<T> ts = new List<T>();
            object obj = null;

            //判断后端返回的是否为json数组类型
            JArray ja = (JArray)JsonConvert.DeserializeObject(resultJson);
            //判断数组是否为空
            if (ja.Count > 0)
            {
                // Parsing and the JArray cast happen before the try, so input that is not a JSON
                // array throws unwrapped; an empty array returns an empty list.
                try
                {
                    for (int i = 0; i < ja.Count; i++)
                    {
                        // Every element must be a JSON object; any other element, or a failed
                        // conversion, is rewrapped with the whole input.
                        JObject jo1 = (JObject)ja[i];
                        obj = ConvertToObject<T>(jo1);   //转换成对象数据后
                        ts.Add((T)obj);   //将对象数据添加到集合中并返回
                    }
                }
                catch (Exception)
                {
                    throw new Exception("转换JSON数据失败：" + resultJson);
                }

            }
            return ts;
        }

        /// <summary>
        /// 转换对象数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jo"></param>
        /// <returns></returns>
        public static T ConvertToObject<T>(JObject jo)
        {
            try
            {
                if (null != jo)
                {
                    object obj = null;
                    PropertyInfo pr = null;
                    Type type = typeof(T);
                    // T needs a public parameterless constructor.
                    obj = type.Assembly.CreateInstance(type.FullName);
                    foreach (var item in jo.Properties())
                    {
                        pr = type.GetProperty(item.Name);    //通过反射获取对象对应的属性对象
                        // Names match case-sensitively and unknown keys are skipped. Each value
                        // goes through its text and Convert.ChangeType, so "42" becomes int 42.
                        // JSON null becomes an empty string, which fails for numbers, and nullable
                        // or enum properties throw.
                        if (null != pr)
                        {
                            //给反射出来的属性对象赋值
                            pr.SetValue(obj, System.Convert.ChangeType(item.Value.ToString(), pr.PropertyType), null);
                        }
                    }
                    return (T)obj;
                }
                return default(T);
            }
            catch (Exception)
            {
                // The original exception is not kept; only the JObject text reaches the caller.
                throw new Exception("转换JSON数据失败：" + jo);
            }
        }


        /// <summary>
        /// JSON转为Object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T ConvertToObject<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception)
            {
                throw new Exception("转换JSON数据失败：" + json);
            }
        }

        /// <summary>
        /// object 转为json
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static string ConvertToJson(object[] array)
        {
            // Both object overloads serialize with default settings; an object[] argument binds to
            // this one.
            return JsonConvert.SerializeObject(array);
        }

        /// <summary>
        /// object 转为json
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ConvertToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// DataSet 转为json
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static string ConvertToJson(DataSet ds)
        {
            // DataSetConverter writes each table as a property named after the table, holding an
            // array of row objects.
            return JsonConvert.SerializeObject(ds, new DataSetConverter());
        }

        /// <summary>
        /// 从JSON取出指定属性的值（属性值为string）
        /// </summary>
        /// <param name="json">JSON字符串</param>
        /// <param name="property">属性名</param>
        /// <returns>属性值</returns>
        public static string GetPropertyVal(string json, string property)
        {
            // The property name goes into the pattern unescaped, the key is matched ignoring case,
            // and the first match anywhere wins, nested objects included. The value runs to the
            // first quote followed by a comma or brace, so {"name":"abc","id":3} gives abc for
            // name. A space around the colon, or a missing key, gives an empty string.
            string pattern = "[{,]\"" + property + "\"[:]\"(.*?)\"[,}]";
            Match match = Regex.Match(json, pattern, RegexOptions.IgnoreCase);
            if (null != match && match.Success)
            {
                return match.Groups[1].Value;
            }
            return string.Empty;
        }
        /// <summary>
        /// 从JSON取出指定属性的值（属性值为int）
        /// </summary>
        /// <param name="json">JSON字符串</param>
        /// <param name="property">属性名</param>
        /// <returns>属性值</returns>
        public static int GetPropertyInt(string json, string property)
        {
            // Captures the raw text up to the next comma or brace: {"id": 12} gives 12, since
            // int.Parse accepts surrounding spaces, but a quoted value keeps its quotes and
            // throws. A missing key returns -1, the same as a real -1.
            string pattern = "[{,]\"" + property + "\"[:](.*?)[,}]";
            Match match = Regex.Match(json, pattern, RegexOptions.IgnoreCase);
            if (null != match && match.Success)
            {
                return int.Parse(match.Groups[1].Value);
            }
            return -1;
        }
        /// <summary>
        /// 从JSON取出指定属性的值（属性值为long）
        /// </summary>
        /// <param name="json">JSON字符串</param>
        /// <param name="property">属性名</param>
        /// <returns>属性值</returns>
        public static long GetPropertyLong(string json, string property)
        {
            // Uses the same matching as GetPropertyInt and parses the capture as long.
            string pattern = "[{,]\"" + property + "\"[:](.*?)[,}]";
            Match match = Regex.Match(json, pattern, RegexOptions.IgnoreCase);
            if (null != match && match.Success)
            {
                return long.Parse(match.Groups[1].Value);
            }
            return -1;
        }

        /// <summary>
        /// 转换对象数据
        /// </summary>
        /// <param name="jo"></param>
        /// <returns></returns>
        public static object ConvertToObject(JObject jo)
        {
            try
            {
                if (null != jo)
                {
                    object obj = null;
                    PropertyInfo pr = null;
                    // TypeName is required, and the class DorriRo.Model.Marker.<TypeName> is
                    // matched case-insensitively. A missing or unknown name throws at this line or
                    // the next and is rewrapped.
                    string typeName = jo.GetValue("TypeName").Value<string>();
                    obj = assembly.CreateInstance(string.Format("DorriRo.Model.Marker.{0}", typeName), true);
                    Type type = obj.GetType();
                    // Properties come from the created class, so TypeName is copied too if that
                    // class declares it.
                    foreach (var item in jo.Properties())
                    {
                        pr = type.GetProperty(item.Name);    //通过反射获取对象对应的属性对象
                        if (null != pr)
                        {
                            //给反射出来的属性对象赋值
                            pr.SetValue(obj, System.Convert.ChangeType(item.Value.ToString(), pr.PropertyType), null);
                        }
                    }
                    return obj;
                }
                return null;
            }
            catch (Exception)
            {
                throw new Exception("转换JSON数据失败：" + jo);
            }
        }

        /// <summary>
        /// 转换对象数据集
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="resultJson"></param>
        /// <returns></returns>
        public static List<T> ConvertToObjectListEx<T>(string resultJson)
        {
            List<T> ts = new List<T>();
            object obj = null;

            //判断后端返回的是否为json数组类型
            JArray ja = (JArray)JsonConvert.DeserializeObject(resultJson);
            //判断数组是否为空
            if (ja.Count > 0)
            {
                try
                {
                    for (int i = 0; i < ja.Count; i++)
                    {
                        JObject jo1 = (JObject)ja[i];
                        obj = ConvertToObject(jo1);   //转换成对象数据后
                        // Each element may be a different class; an element that is not a T throws
                        // and is rewrapped with the whole input.
                        ts.Add((T)obj);   //将对象数据添加到集合中并返回
                    }
                }
                catch (Exception)
                {
                    throw new Exception("转换JSON数据失败：" + resultJson);
                }

            }
            return ts;
        }



    }
}
