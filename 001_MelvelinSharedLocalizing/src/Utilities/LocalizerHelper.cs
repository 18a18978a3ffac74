/*
 * Fills the public static properties of classes nested inside a localizer's module classes with
 * text from JSON resources embedded in an assembly, and resolves dotted keys back to that text.
 * Initialize must run first: it stores the assembly, fills string properties with text, and fills
 * Func properties with compiled string.Format delegates. Under Persian, each property instead gets
 * its own dotted key, and the Persian and English formats of delegate properties are cached in
 * FunctionKeyValues for the key-based helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Melvelin.Shared.Extensions;

namespace Melvelin.Shared.Localizing.Utilities
{
    public static class LocalizerHelper
    {
        #region | Properties |

        /// <summary>
        /// Persian is the default, and each Initialize call replaces it.
        /// </summary>
        public static Languages CurrentLanguage { get; internal set; } = Languages.Persian;
        private static string DefaultNamespace = "";
        private static Type ReflectedType = typeof(Localizer);
        #endregion
        #region | Fields |

        /// <summary>
        /// Maps a dotted key such as Module.Section.Prop to its format string per language. It is
        /// filled only for delegate properties while initializing in Persian, and a repeat
        /// Initialize overwrites existing entries.
        /// </summary>
        private static Dictionary<string, Dictionary<Languages, string>> FunctionKeyValues { get; set; } =  new();
        /// <summary>
        /// Stays null until Initialize runs; both Localize overloads throw while it is null, and
        /// GetJObject reads resource streams from it.
        /// </summary>
        private static Assembly LanguageResourceAssembly { get; set; }
        #endregion


        #region | Methods |
        public static void Initialize(Languages language, string defaultNamespace = "Melvelin.Shared.Localizing", Type reflectedType = null)
        {
            Initialize(language, typeof(LocalizerHelper).Assembly, defaultNamespace, reflectedType);
        }
        public static void Initialize(Languages language, Assembly assembly, string defaultNamespace = "Melvelin.Shared.Localizing", Type reflectedType = null)
        {
            reflectedType ??= typeof(Localizer);
            ReflectedType = reflectedType;
            DefaultNamespace = defaultNamespace;
            CurrentLanguage = language;
            LanguageResourceAssembly = assembly;
            var resources = assembly.GetManifestResourceNames();
            
	        // Nested types report the namespace of their enclosing type, so this selects the
	        // localizer class and every class nested in it; the loop below evaluates the query.
	        var types = (from item in assembly.GetTypes()
			        where item.Namespace == DefaultNamespace
			        select item);
	        
	        foreach (var item in types)
            {
                // Top-level types have no ReflectedType, and types directly inside the localizer
                // type are modules, so only the classes nested further in (sections) are filled;
                // their DeclaringType names the JSON module to load.
                if (item.ReflectedType is not null && item.ReflectedType != reflectedType)
                { 
                    // Persian needs no JSON here because its properties receive their own keys;
                    // other languages load the module resource once per section type.
                    var json = language == Languages.Persian ? null : GetJObject(resources, language, item.DeclaringType.Name);
                    
                    
                    var properties =item.GetProperties(BindingFlags.Static | BindingFlags.Public);
                    foreach (var property in properties )
                    {
                        if (property.PropertyType == typeof(string))
                        {
	                        // For a section Buttons inside module Common, property Save gets the
	                        // key Common.Buttons.Save.
	                        var textKey = $"{item.ReflectedType.Name}.{item.Name}.{property.Name}";
	                        // A section or entry missing from the JSON makes the indexer return
	                        // null, so the chained lookup throws and the catch rethrows with the
	                        // key in the message.
	                        try
	                        {
		                        if (language == Languages.Persian)
			                        property.SetValue(null, textKey);
		                        else
			                        property.SetValue(null, json[item.Name][property.Name].Value<string>());
	                        }
	                        catch (Exception e)
	                        {
								throw new Exception($"Property {textKey} not found in {item.Namespace}!",e);
	                        }
                        }
                        else if (property.PropertyType.IsGenericType)
                        {
	                        var textKey = $"{item.ReflectedType.Name}.{item.Name}.{property.Name}";
							try
	                        {
		                        // Generic properties are treated as Func delegates whose last type
		                        // argument is the return type, so Func<string, string, string>
		                        // counts three and gets a two-parameter formatter.
		                        var numberOfArgs = property.PropertyType.GetGenericArguments().Length;
		                        Delegate func;
		                        
		                        if (language == Languages.Persian)
		                        {
			                        // AddOrUpdate caches the real formats, while the delegate
			                        // formats only the key text, which has no placeholders;
			                        // calling it returns the key whatever the arguments, and
			                        // GetLocalizeFuncKey relies on that.
			                        AddOrUpdate(resources, item, property);
			                        func = Format(numberOfArgs - 1, textKey);
		                        }
		                        else
		                        {
			                        var value = json[item.Name][property.Name].Value<string>();
			                        func = Format(numberOfArgs - 1, value);
		                        }
                        
		                        property.SetValue(null, func);
	                        }
	                        catch (Exception e)
	                        {
								throw new Exception($"Property {textKey} not found in {item.Namespace}!",e);
	                        }
                        }
                    }
                }
            }
        }
        private static void AddOrUpdate(string[] resources ,Type item, PropertyInfo property)
        {
	        var textKey = $"{item.ReflectedType.Name}.{item.Name}.{property.Name}";
	        if (!FunctionKeyValues.TryGetValue(textKey, out Dictionary<Languages, string>? formats))
	        {
		        formats = new Dictionary<Languages, string>();
		        FunctionKeyValues.Add(textKey, formats);
	        }

	        // Both the Persian and the English resource for the module must exist and contain the
	        // entry, otherwise GetJObject or the chained indexer throws.
	        var json = GetJObject(resources, Languages.Persian, item.DeclaringType.Name);
	        formats[Languages.Persian] = json[item.Name][property.Name].Value<string>();
	        
	        json = GetJObject(resources, Languages.English, item.DeclaringType.Name);
	        formats[Languages.English] = json[item.Name][property.Name].Value<string>();
        }
        internal static string GetLocalizeFuncKey(object function)
        {
            var funcType = function.GetType();
            if (!funcType.IsGenericType || funcType.GetGenericArguments().Last() != typeof(string))
                throw new ArgumentException("The provided function must be a Func<> that returns a string.");

            // Each parameter gets its type's default, null for reference types and a zero instance
            // for value types, so Func<string, int, string> is invoked with [null, 0].
            var defaultValues = funcType.GetGenericArguments().Take(funcType.GetGenericArguments().Length - 1).Select(type => type.IsValueType ? Activator.CreateInstance(type) : null).ToArray();

            // A Persian-initialized delegate ignores its arguments and returns its dotted key, so
            // this yields the key used in FunctionKeyValues.
            return funcType.GetMethod("Invoke").Invoke(function, defaultValues) as string;
        }
        internal static string GetLocalizeFuncValue(object function, Languages language, string[] parameters)
        {
            var key = GetLocalizeFuncKey(function);
            // The string array becomes string.Format's params array, so the format {0} of {1} with
            // ["2", "5"] gives 2 of 5.
            if (FunctionKeyValues.TryGetValue(key, out var languages) && languages.TryGetValue(language, out var format))
                return string.Format(format, parameters);

            throw new ArgumentException($"Key {{{key}}} with language {{{language}}} not found!");
        }
        internal static string Localize(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                return string.Empty;
            
            if (LanguageResourceAssembly is null) 
                throw new Exception("Did you forgot to initialize Localizer?");
            
            // Looks up a type literally named Localizer in the initialized assembly, not the
            // reflected type passed to Initialize.
            var item = LanguageResourceAssembly.GetTypes().Where(x => x.Name == "Localizer").FirstOrDefault();
            
            // Missing classes or properties produce a readable message string instead of an
            // exception.
            if (item is null)  
                return "Class Localizer not found! in assembly " + LanguageResourceAssembly.FullName;
            
            return GetByNested(key.Split('.'),item);
        }
        internal static string Localize(string key, Languages language)
        {
            if (string.IsNullOrWhiteSpace(key))
                return string.Empty;
            if (LanguageResourceAssembly is null) 
                throw new Exception("Did you forgot to initialize Localizer?");
            var resources = LanguageResourceAssembly.GetManifestResourceNames();
            
            // The first key segment picks the resource module, the second the section and the
            // last the entry name. A missing section or entry gives an empty string instead of
            // throwing.
            var names = key.Split('.');
            // The key needs at least two dot-separated segments; with only one, names[1] is out of
            // range.
            var json = GetJObject(resources, language, names[0]);
            return json[names[1]]?[names[^1]]?.Value<string>() ?? string.Empty;
        }
        private static JObject GetJObject(string[] resources ,Languages language, string module)
        {
            // The resource whose name ends with .<module>.<display name>.json wins, compared
            // case-insensitively.
            var resourceName = resources.FirstOrDefault(x=> x.EndsWith($".{module}.{language.GetDisplayName()}.json", StringComparison.OrdinalIgnoreCase));

            // Throws when no embedded resource matches, for example when the module in the key has
            // no JSON for that language.
            if (resourceName == null)
                throw new Exception($"Language {module}.{language} not found!");
            
            // The stream is opened from the assembly that Initialize was given, the one the names
            // in resources come from.
            using var streamReader = new StreamReader(LanguageResourceAssembly.GetManifestResourceStream(resourceName));
            var content = streamReader.ReadToEnd();
            return JObject.Parse(content);
        }
        private static string GetByNested(string[] names, Type type)
        {
            // Every segment but the last names a public nested type, walked from the outer type;
            // for A.B.Title that is Localizer+A, then A+B, then the static property Title.
            for (int i = 0; i < names.Length - 1; i++)
            {
                type = type.GetNestedType(names[i], BindingFlags.Public);
                if (type == null)
                    return $"Language Value For {names[i]} index {i} in key: {string.Join('.',names)} not found! in assembly {LanguageResourceAssembly.FullName}";
            }
            var property = type.GetProperty(names[names.Length - 1], BindingFlags.Static | BindingFlags.Public);
            if (property == null)
                return "Language Value For Property key: "+string.Join('.',names)+" not found! in assembly " + LanguageResourceAssembly.FullName;

            return property.GetValue(null)?.ToString();
        }
        /// <summary>Builds a delegate that formats <paramref name="text" /> with the given number of string arguments.</summary>
        /// <param name="count">The number of string arguments the delegate takes.</param>
        /// <param name="text">The format text.</param>
        /// <returns>System.Delegate</returns>
        private static Delegate Format(int count, string text)
        {
            var exps = new List<Expression>();
            var parameters = new List<ParameterExpression>();
            exps.Add(Expression.Constant(text));

            for (var i = 0; i < count; i++)
            {
                var param = Expression.Parameter(typeof(string), $"arg{i}");
                parameters.Add(param);
                exps.Add(param);
            }
            // With count 2 and text {0} of {1}, this compiles (arg0, arg1) => string.Format("{0}
            // of {1}", arg0, arg1), the text constant leading the parameters.
            return Expression.Lambda(Expression.Call(typeof(string), "Format", null, exps.ToArray()), parameters.ToArray()).Compile();
        }
        #endregion
    }
}
