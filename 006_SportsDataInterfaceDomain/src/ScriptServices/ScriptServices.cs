/*
 * Runs user-written JavaScript in a fresh V8 engine for each call and returns the result as a
 * string. Each evaluation registers a "debug" logging object and the caller's host objects, then
 * every helper script from the current project as a global function. Only then does it run the
 * expression or wrap the script body in a generated function. The extension methods resolve script
 * argument and key values, letting a field's custom entries override the script defaults. They
 * also substitute "{key}" placeholders into tag arguments.
 */
namespace SportsDataInterface.Domain.ScriptServices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Microsoft.ClearScript;
    using Microsoft.ClearScript.V8;
    using SportsDataInterface.Domain.Configuration;
    using SportsDataInterface.Domain.Managers;
    using SportsDataInterface.Domain.Projects;
    using SportsDataInterface.Domain.Projects.Enums;

    public static class ScriptExtensions
    {
        public static string ToScriptText(this Script script)
        {
            return string.Empty;
        }

        /// <summary>
        /// A custom argument on the field with the same Id decides the tag flag; otherwise the
        /// argument's own flag is used.
        /// </summary>
        public static bool IsTag(this ScriptArgument argument, Field field)
        {
            if (field != null)
            {
                var customArgument = field.CustomFieldArguments.Where(x => x.Id == argument.Id).FirstOrDefault();
                if (customArgument != null)
                {
                    return customArgument.IsTag;
                }
            }

            return argument.IsTag;
        }

        /// <summary>
        /// Converts raw text to the argument's declared type. Unparseable text becomes 0 for
        /// Number, but NaN for NumberNaN. Types not listed here yield the formatting manager's null
        /// placeholder.
        /// </summary>
        public static object GetValue(this ScriptArgument arg, string value)
        {
            switch (arg.Type)
            {
                case ScriptArgumentType.String:
                    return value;

                case ScriptArgumentType.Number:
                    double valueNumber;
                    if (!double.TryParse(value, out valueNumber))
                    {
                        valueNumber = 0;
                    }

                    return valueNumber;

                case ScriptArgumentType.NumberNaN:
                    double valueNumberNaN;
                    if (!double.TryParse(value, out valueNumberNaN))
                    {
                        valueNumberNaN = double.NaN;
                    }

                    return valueNumberNaN;

                case ScriptArgumentType.Boolean:
                    var valueNumberBool = false;

                    if (!string.IsNullOrEmpty(value))
                    {
                        // Only "1" and "true" are true, ignoring case and surrounding spaces, so "
                        // TRUE " is true and "yes" is false.
                        switch (value.Trim().ToLower())
                        {
                            case "1":
                            case "true":
                                valueNumberBool = true;
                                break;
                        }
                    }

                    return valueNumberBool;
            }

            return FormattingManager.Instance.NullValuePlaceholder;
        }

        /// <summary>
        /// Starts from the argument's default value and tag flag, and a matching custom argument on
        /// the field replaces both.
        /// </summary>
        public static string GetValue(this ScriptArgument argument, Field field, Script script)
        {
            var value = argument.DefaultValue;
            var isTag = argument.IsTag;
            var customArgument = field?.CustomFieldArguments.Where(x => x.Id == argument.Id).FirstOrDefault();

            if (customArgument != null)
            {
                isTag = customArgument.IsTag;
                value = customArgument.Value;
            }

            // Placeholders are substituted only for tag arguments and only when a script is
            // supplied. For example, "{team} wins" with key team resolving to "Home" becomes "Home
            // wins".
            if ((script != null) && isTag)
            {
                foreach (var key in script.ScriptKeys)
                {
                    // Each key's value comes from the field's custom key when present, so the same
                    // script renders differently per field.
                    value = value.Replace("{" + key.Name + "}", key.GetValue(field));
                }
            }

            return value;
        }

        public static string GetValue(this ScriptKey key, Field field)
        {
            var value = key.DefaultValue;
            // A null field or no custom key with a matching Id leaves the key's default value.
            var customKey = field?.CustomFieldKeys.Where(x => x.Id == key.Id).FirstOrDefault();

            if (customKey != null)
            {
                value = customKey.Value;
            }

            return value;
        }
    }

    /// <summary>
    /// Registered in every engine under the name "debug", so scripts call debug.log,
    /// debug.logError, debug.logJson and debug.logJsonError.
    /// </summary>
    public class ScriptDebugHost
    {
        /// <summary>
        /// A null message is logged as "{}" so the JSON log entry still holds an object.
        /// </summary>
        [ScriptMember(Name = "logJson")]
        public void LogJsonMessage(object message)
        {
            var value = message?.ToString() ?? "{}";
            LogManager.Instance.LogMessage("debug", "Script", LogMessageFormat.Json, value);
        }

        [ScriptMember(Name = "logJsonError")]
        public void LogJsonError(object message)
        {
            var value = message?.ToString() ?? "{}";
            LogManager.Instance.LogError("debug", "Script Error", LogMessageFormat.Json, value);
        }

        /// <summary>
        /// A null message is logged as the text "&lt;null&gt;".
        /// </summary>
        [ScriptMember(Name = "log")]
        public void LogMessage(object message)
        {
            var value = message?.ToString() ?? "<null>";
            LogManager.Instance.LogMessage("debug", "Script", value);
        }

        [ScriptMember(Name = "logError")]
        public void LogError(object message)
        {
            var value = message?.ToString() ?? "<null>";
            LogManager.Instance.LogError("debug", "Script Error", value);
        }
    }

    public class ScriptServiceManager
    {
        private static ScriptServiceManager _instance;

        private readonly object _locker = new object();

        private ScriptServiceManager()
        {
        }

        public static ScriptServiceManager Instance
        {
            get
            {
                return _instance ?? (_instance = new ScriptServiceManager());
            }
        }

        /// <summary>
        /// Argument values are passed positionally in the dictionary's enumeration order, matching
        /// the parameter names taken from the same dictionary.
        /// </summary>
        public string EvaluateScript(string script, Dictionary<string, object> arguments, Dictionary<string, BaseScriptObject> scriptObjects)
        {
            try
            {
                using (var engine = new V8ScriptEngine())
                {
                    // The GUID's dashes are removed because they are not allowed in a JavaScript
                    // function name; the leading "f" keeps the name from starting with a digit.
                    var name = $"f{Guid.NewGuid()}".Replace("-", "");
                    var argumentNames = arguments.Keys.ToArray();
                    var argumentValues = arguments.Values.ToArray();

                    // Host objects
                    this.AddHostObjects(engine, scriptObjects);

                    // Helpers
                    this.AddHelpers(engine);

                    // Script code
                    this.AddFunction(engine, name, argumentNames, script);
                    // A script body that finishes without its own return yields "?" because of the
                    // trailing return added by AddFunction.
                    var result = engine.Invoke(name, argumentValues);

                    return result.ToString();
                }
            }
            catch (Microsoft.ClearScript.ScriptEngineException ex)
            {
                // Only script engine errors are caught; they are logged with their details and
                // reported to the caller as the string "?error".
                LogManager.Instance.LogError("general", "ScriptServiceManager", ex.ErrorDetails);
                return "?error";
            }
        }

        /// <summary>
        /// Runs a script that takes no arguments, as a function with an empty parameter list.
        /// </summary>
        public string EvaluateScript(string script, Dictionary<string, BaseScriptObject> scriptObjects)
        {
            return this.EvaluateScript(script, new Dictionary<string, object>(), scriptObjects);
        }

        /// <summary>
        /// Unlike EvaluateScript, the expression runs directly at global scope, so its completion
        /// value is the result and no "?" default applies.
        /// </summary>
        public string EvaluateExpression(string expression, Dictionary<string, BaseScriptObject> scriptObjects)
        {
            try
            {
                using (var engine = new V8ScriptEngine())
                {
                    this.AddHostObjects(engine, scriptObjects);
                    this.AddHelpers(engine);

                    var result = engine.Evaluate(expression);
                    return result.ToString();
                }
            }
            catch (Microsoft.ClearScript.ScriptEngineException ex)
            {
                LogManager.Instance.LogError("general", "ScriptServiceManager", ex.ErrorDetails);
                return "?error";
            }
        }

        private void AddHostObjects(V8ScriptEngine engine, Dictionary<string, BaseScriptObject> scriptObjects)
        {
            // Host objects are added after "debug", so one named "debug" in the dictionary would
            // replace the logging host.
            engine.AddHostObject("debug", new ScriptDebugHost());

            foreach (var key in scriptObjects)
            {
                engine.AddHostObject(key.Key, key.Value);
            }
        }

        private void AddHelpers(V8ScriptEngine engine)
        {
            var helpersScript = new StringBuilder();

            // Reading the project's script folders is serialized across callers by the shared
            // lock.
            lock (this._locker)
            {
                var projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
                var projectContainer = projectManager.ProjectContainer;

                var helpers = projectContainer.ScriptFolders.SelectMany(x => x.Scripts).Where(x => x.Type == Projects.Enums.ScriptType.Helper);
                foreach (var helper in helpers)
                {
                    // Each helper becomes a global function named with a leading underscore, so a
                    // helper "score" is called as _score(...) from other scripts, with its
                    // argument names prefixed as AddFunction does.
                    this.AddFunction(engine, "_" + helper.Name, helper.ScriptArguments.Select(x => x.Name), helper.Code);
                }
            }

            engine.Execute(helpersScript.ToString());
        }

        /// <summary>
        /// Wraps a code body in a named global function and executes it so the engine defines that
        /// function for later calls.
        /// </summary>
        private void AddFunction(V8ScriptEngine engine, string name, IEnumerable<string> arguments, string code)
        {
            var script = new StringBuilder();
            var argumentNames = arguments.ToArray();
            for (var index = 0; index < argumentNames.Length; index++)
            {
                // An empty argument name becomes "_". Others get a "$" prefix, so arguments
                // ["home", "away"] produce the parameters "$home, $away" and the script code must
                // refer to them that way.
                if (string.IsNullOrEmpty(argumentNames[index]))
                {
                    argumentNames[index] = "_";
                }
                else
                {
                    argumentNames[index] = "$" + argumentNames[index];
                }
            }

            script.AppendLine("function " + name + "(" + string.Join(", ", argumentNames) + ")");
            script.AppendLine("{");
            script.AppendLine();
            script.Append(code);
            script.AppendLine();
            // Placed after the user code, this default return only runs when the code does not
            // return earlier.
            script.AppendLine("return \"?\"");
            script.AppendLine("}");

            engine.Execute(script.ToString());
        }
    }
}
