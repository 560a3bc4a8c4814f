// Stand-in for the outside token library TVGraphics.Tokens, written from its callers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace TVGraphics.Tokens
{
    /// <summary>
    /// Base of all tokenizers: resolves dotted tag paths through the members marked with the token attributes.
    /// At each level a value named by the whole remaining path comes first (value names may hold dots); else the
    /// first segment names an object, or fully matches an array pattern, and the rest is resolved in its result.
    /// </summary>
    public class Tokenizer
    {
        private static readonly ConcurrentDictionary<Type, TokenMembers> _members = new ConcurrentDictionary<Type, TokenMembers>();

        /// <summary>Returned by GetValue for a path that resolves to no value.</summary>
        public string InvalidPathValue { get; set; }

        /// <summary>The value at the path as a string (null for a null value), or InvalidPathValue.</summary>
        public string GetValue(string path)
        {
            if (path == null || !this.TryResolve(path, out object result, out bool isObject) || isObject)
                return this.InvalidPathValue;

            return result?.ToString();
        }

        /// <summary>The nested tokenizer at the path, or null.</summary>
        public Tokenizer Get(string path)
        {
            if (path == null || !this.TryResolve(path, out object result, out _))
                return null;

            return result as Tokenizer;
        }

        /// <summary>Values as Token&lt;string&gt;, objects as Token&lt;Tokenizer&gt;, and each array's listed elements by their result.</summary>
        public IEnumerable<Token> GetTokens()
        {
            TokenMembers members = GetMembers(this.GetType());
            List<Token> tokens = new List<Token>();

            foreach (var value in members.Values)
                tokens.Add(new Token<string>(value.Key, this.TryRead(() => Read(value.Value, this)?.ToString(), this.InvalidPathValue)));

            foreach (var obj in members.Objects)
                tokens.Add(new Token<Tokenizer>(obj.Key, this.TryRead(() => Read(obj.Value, this) as Tokenizer, null)));

            foreach (TokenArray array in members.Arrays.Where(x => x.Elements != null))
            {
                foreach (string element in (IEnumerable<string>)Invoke(array.Elements, this, null) ?? Enumerable.Empty<string>())
                {
                    Match match = array.Regex.Match(element);
                    if (!match.Success)
                        continue;

                    object result = null;
                    bool read = this.TryRead(() => { result = Invoke(array.Method, this, new object[] { match }); return true; }, false);
                    if (read && array.IsObject(result))
                        tokens.Add(new Token<Tokenizer>(element, result as Tokenizer));
                    else
                        tokens.Add(new Token<string>(element, read ? result?.ToString() : this.InvalidPathValue));
                }
            }

            return tokens;
        }

        private bool TryResolve(string path, out object result, out bool isObject)
        {
            TokenMembers members = GetMembers(this.GetType());
            result = null;
            isObject = false;

            if (members.Values.TryGetValue(path, out MemberInfo valueMember))
            {
                result = Read(valueMember, this);
                return true;
            }

            int dot = path.IndexOf('.');
            string segment = dot < 0 ? path : path.Substring(0, dot);
            object next;
            bool nextIsObject;

            if (members.Objects.TryGetValue(segment, out MemberInfo objectMember))
            {
                next = Read(objectMember, this);
                nextIsObject = true;
            }
            else
            {
                TokenArray array = null;
                Match match = null;
                foreach (TokenArray candidate in members.Arrays)
                {
                    match = candidate.Regex.Match(segment);
                    if (match.Success)
                    {
                        array = candidate;
                        break;
                    }
                }

                if (array == null)
                    return false;

                next = Invoke(array.Method, this, new object[] { match });
                nextIsObject = array.IsObject(next);
            }

            if (dot < 0)
            {
                result = next;
                isObject = nextIsObject;
                return true;
            }

            // A null or value result in mid-path ends the walk.
            return next is Tokenizer nested && nested.TryResolve(path.Substring(dot + 1), out result, out isObject);
        }

        private T TryRead<T>(Func<T> read, T fallback)
        {
            try
            {
                return read();
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        private static object Read(MemberInfo member, object target)
        {
            if (member is PropertyInfo property)
                return property.GetValue(target, BindingFlags.DoNotWrapExceptions, null, null, null);

            return Invoke((MethodInfo)member, target, null);
        }

        private static object Invoke(MethodInfo method, object target, object[] args)
        {
            return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        private static TokenMembers GetMembers(Type type)
        {
            return _members.GetOrAdd(type, t => new TokenMembers(t));
        }

        /// <summary>The attributed members of one tokenizer type, base classes included; a repeated name keeps the first.</summary>
        private class TokenMembers
        {
            public Dictionary<string, MemberInfo> Values { get; } = new Dictionary<string, MemberInfo>(StringComparer.OrdinalIgnoreCase);

            public Dictionary<string, MemberInfo> Objects { get; } = new Dictionary<string, MemberInfo>(StringComparer.OrdinalIgnoreCase);

            public List<TokenArray> Arrays { get; } = new List<TokenArray>();

            public TokenMembers(Type type)
            {
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
                IEnumerable<MemberInfo> members = type.GetProperties(flags).Where(x => x.GetIndexParameters().Length == 0)
                    .Cast<MemberInfo>()
                    .Concat(type.GetMethods(flags).Where(x => !x.IsSpecialName));
                Dictionary<string, MethodInfo> elements = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);

                foreach (MemberInfo member in members)
                {
                    if (Attribute.GetCustomAttribute(member, typeof(TokenValueAttribute), true) is TokenValueAttribute value)
                        this.Values.TryAdd(value.Token, member);

                    if (Attribute.GetCustomAttribute(member, typeof(TokenObjectAttribute), true) is TokenObjectAttribute obj)
                        this.Objects.TryAdd(obj.Token, member);

                    if (Attribute.GetCustomAttribute(member, typeof(TokenArrayAttribute), true) is TokenArrayAttribute array
                        && !this.Arrays.Any(x => string.Equals(x.Name, array.Token, StringComparison.OrdinalIgnoreCase)))
                        this.Arrays.Add(new TokenArray(array, (MethodInfo)member));

                    if (Attribute.GetCustomAttribute(member, typeof(TokenArrayElementsAttribute), true) is TokenArrayElementsAttribute list)
                        elements.TryAdd(list.Token, (MethodInfo)member);
                }

                foreach (TokenArray array in this.Arrays)
                    array.Elements = elements.GetValueOrDefault(array.Name);
            }
        }

        private class TokenArray
        {
            public TokenArray(TokenArrayAttribute attribute, MethodInfo method)
            {
                this.Name = attribute.Token;
                this.Method = method;
                // The pattern must match the whole segment; groups keep their names.
                this.Regex = new Regex("^(?:" + attribute.RegexPattern + ")\\z", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            }

            public string Name { get; }

            public MethodInfo Method { get; }

            public Regex Regex { get; }

            public MethodInfo Elements { get; set; }

            /// <summary>Object or value by the result; a null result by the declared return type.</summary>
            public bool IsObject(object result)
            {
                return result is Tokenizer || (result == null && typeof(Tokenizer).IsAssignableFrom(this.Method.ReturnType));
            }
        }
    }
}
