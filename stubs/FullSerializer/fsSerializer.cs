// Stand-in for FullSerializer's fsSerializer: turns objects into fsData and back, through the converter that
// handles each type. Besides its own converters (primitives, enums, arrays, dictionaries, collections, Nullable,
// reflected objects), it finds every converter and processor that the loaded assemblies define (their types are
// not registered anywhere else). Writes "$type" where a value's type differs from the declared one, and
// "$id"/"$ref" for objects met more than once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FullSerializer.Internal;

namespace FullSerializer
{
    public class fsSerializer
    {
        private const string KeyObjectReference = "$ref";
        private const string KeyObjectDefinition = "$id";
        private const string KeyInstanceType = "$type";
        /// <summary>
        /// No "$version" key is read or written here. FullSerializer writes one for a type whose
        /// [fsObject] attribute gives a version string, and uses it to migrate data saved under
        /// earlier versions of that type.
        /// </summary>
        private const string KeyContent = "$content";

        public fsConfig Config = new fsConfig();

        public fsContext Context = new fsContext();

        // Converters asked in this order: added ones, found ones, then the built-in ones (reflected last).
        private readonly List<fsConverter> _converters = new List<fsConverter>();
        private readonly Dictionary<Type, fsDirectConverter> _directConverters = new Dictionary<Type, fsDirectConverter>();
        private readonly List<fsObjectProcessor> _processors = new List<fsObjectProcessor>();
        private readonly Dictionary<Type, fsBaseConverter> _cachedConverters = new Dictionary<Type, fsBaseConverter>();
        private readonly Dictionary<Type, fsBaseConverter> _overrideConverters = new Dictionary<Type, fsBaseConverter>();
        private readonly Dictionary<Type, List<fsObjectProcessor>> _cachedProcessors = new Dictionary<Type, List<fsObjectProcessor>>();
        private readonly ConstructorInfo _forwardConverterConstructor;

        // State of the outermost call, for references between objects.
        private int _depth;
        private readonly Dictionary<object, int> _writtenIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        private readonly Dictionary<int, fsData> _writtenData = new Dictionary<int, fsData>();
        private readonly HashSet<int> _referencedIds = new HashSet<int>();
        private readonly Dictionary<string, object> _readObjects = new Dictionary<string, object>();

        private static readonly Dictionary<Assembly, List<Type>> _typesByAssembly = new Dictionary<Assembly, List<Type>>();

        public fsSerializer()
        {
            // FullSerializer itself does not scan assemblies. It adds its built-in converters and
            // those named by Register_ fields of fsConverterRegistrar, and it adds processors only
            // through AddProcessor or the Processor of a type's [fsObject] attribute.
            foreach (Type type in FindTypes())
            {
                if (type.GetConstructor(Type.EmptyTypes) != null)
                {
                    object found = Activator.CreateInstance(type);
                    if (found is fsObjectProcessor processor) _processors.Add(processor);
                    else RegisterConverter((fsBaseConverter)found, false);
                }
                else if (typeof(fsConverter).IsAssignableFrom(type) && _forwardConverterConstructor == null)
                {
                    _forwardConverterConstructor = type.GetConstructor(new[] { typeof(fsForwardAttribute) });
                }
            }
            RegisterConverter(new fsNullableConverter(), false);
            RegisterConverter(new fsEnumConverter(), false);
            RegisterConverter(new fsPrimitiveConverter(), false);
            RegisterConverter(new fsArrayConverter(), false);
            RegisterConverter(new fsDictionaryConverter(), false);
            RegisterConverter(new fsIEnumerableConverter(), false);
            RegisterConverter(new fsReflectedConverter(), false);
        }

        // The non-abstract converter and processor types of the loaded assemblies that build on this one
        // (and of the assemblies those reference, so that a converter is found before its assembly is used).
        private static List<Type> FindTypes()
        {
            Assembly own = typeof(fsSerializer).Assembly;
            string ownName = own.GetName().Name;
            lock (_typesByAssembly)
            {
                var assemblies = new List<Assembly>();
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly == own || assembly.IsDynamic || !References(assembly, ownName)) continue;
                    assemblies.Add(assembly);
                    foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
                    {
                        if (reference.Name == ownName) continue;
                        try
                        {
                            Assembly referenced = Assembly.Load(reference);
                            if (References(referenced, ownName)) assemblies.Add(referenced);
                        }
                        catch (Exception e) when (e is System.IO.IOException || e is BadImageFormatException)
                        {
                        }
                    }
                }
                var types = new List<Type>();
                foreach (Assembly assembly in assemblies.Distinct())
                {
                    List<Type> found;
                    if (!_typesByAssembly.TryGetValue(assembly, out found))
                    {
                        Type[] all;
                        try
                        {
                            all = assembly.GetTypes();
                        }
                        catch (ReflectionTypeLoadException e)
                        {
                            all = e.Types.Where(t => t != null).ToArray();
                        }
                        found = all.Where(t => !t.IsAbstract && !t.ContainsGenericParameters
                            && (typeof(fsBaseConverter).IsAssignableFrom(t) || typeof(fsObjectProcessor).IsAssignableFrom(t))).ToList();
                        _typesByAssembly[assembly] = found;
                    }
                    types.AddRange(found);
                }
                return types.OrderBy(t => t.FullName, StringComparer.Ordinal).ToList();
            }
        }

        private static bool References(Assembly assembly, string name)
        {
            return assembly.GetReferencedAssemblies().Any(a => a.Name == name);
        }

        public void AddConverter(fsBaseConverter converter)
        {
            RegisterConverter(converter, true);
        }

        private void RegisterConverter(fsBaseConverter converter, bool first)
        {
            converter.Serializer = this;
            if (converter is fsDirectConverter direct)
            {
                if (first || !_directConverters.ContainsKey(direct.ModelType)) _directConverters[direct.ModelType] = direct;
            }
            else if (converter is fsConverter general)
            {
                if (first) _converters.Insert(0, general);
                else _converters.Add(general);
            }
            else
            {
                throw new InvalidOperationException("Unable to add converter " + converter + "; its type is neither fsConverter nor fsDirectConverter");
            }
            _cachedConverters.Clear();
        }

        public void AddProcessor(fsObjectProcessor processor)
        {
            _processors.Add(processor);
            _cachedProcessors.Clear();
        }

        private List<fsObjectProcessor> GetProcessors(Type type)
        {
            List<fsObjectProcessor> processors;
            if (!_cachedProcessors.TryGetValue(type, out processors))
            {
                processors = _processors.Where(p => p.CanProcess(type)).ToList();
                _cachedProcessors[type] = processors;
            }
            return processors;
        }

        private fsBaseConverter GetConverter(Type type, Type overrideConverterType)
        {
            fsBaseConverter converter;
            if (overrideConverterType != null)
            {
                if (!_overrideConverters.TryGetValue(overrideConverterType, out converter))
                {
                    converter = (fsBaseConverter)Activator.CreateInstance(overrideConverterType);
                    converter.Serializer = this;
                    _overrideConverters[overrideConverterType] = converter;
                }
                return converter;
            }
            if (_cachedConverters.TryGetValue(type, out converter)) return converter;

            // Unlike FullSerializer, this stub never looks at a Converter named by the type's
            // [fsObject] attribute. Only [fsForward], the direct converters and the converter list
            // decide which converter is used.
            var forward = (fsForwardAttribute)Attribute.GetCustomAttribute(type, typeof(fsForwardAttribute), true);
            if (forward != null)
            {
                if (_forwardConverterConstructor == null) throw new InvalidOperationException("No converter for [fsForward] is loaded, needed by " + type.CSharpName());
                converter = (fsBaseConverter)_forwardConverterConstructor.Invoke(new object[] { forward });
                converter.Serializer = this;
            }
            else
            {
                fsDirectConverter direct;
                if (_directConverters.TryGetValue(type, out direct)) converter = direct;
                else converter = _converters.FirstOrDefault(c => c.CanProcess(type));
            }
            if (converter == null) throw new InvalidOperationException("No converter for " + type.CSharpName());
            _cachedConverters[type] = converter;
            return converter;
        }

        public fsResult TrySerialize<T>(T instance, out fsData data)
        {
            return TrySerialize(typeof(T), instance, out data);
        }

        public fsResult TryDeserialize<T>(fsData data, ref T instance)
        {
            object storage = instance;
            fsResult result = TryDeserialize(data, typeof(T), ref storage);
            if (result.Succeeded) instance = storage is T ? (T)storage : default(T);
            return result;
        }

        public fsResult TrySerialize(Type storageType, object instance, out fsData data)
        {
            return TrySerialize(storageType, null, instance, out data);
        }

        public fsResult TrySerialize(Type storageType, Type overrideConverterType, object instance, out fsData data)
        {
            _depth++;
            try
            {
                return InternalSerialize(storageType, overrideConverterType, instance, out data);
            }
            finally
            {
                if (--_depth == 0) FinishSerialize();
            }
        }

        private fsResult InternalSerialize(Type storageType, Type overrideConverterType, object instance, out fsData data)
        {
            if (instance == null)
            {
                data = new fsData();
                return fsResult.Success;
            }
            Type instanceType = instance.GetType();
            fsBaseConverter converter = GetConverter(instanceType, overrideConverterType);
            List<fsObjectProcessor> processors = GetProcessors(instanceType);
            foreach (fsObjectProcessor processor in processors) processor.OnBeforeSerialize(storageType, instance);

            int id = -1;
            if (!instanceType.IsValueType && converter.RequestCycleSupport(instanceType))
            {
                if (_writtenIds.TryGetValue(instance, out id))
                {
                    _referencedIds.Add(id);
                    data = fsData.CreateDictionary();
                    data.AsDictionary[KeyObjectReference] = new fsData(id.ToString());
                    return fsResult.Success;
                }
                id = _writtenIds.Count;
                _writtenIds[instance] = id;
            }

            fsResult result = converter.TrySerialize(instance, out data, instanceType);
            if (result.Failed) return result;
            if (data == null) data = new fsData();

            bool needsType = instanceType != storageType && Nullable.GetUnderlyingType(storageType) != instanceType
                && converter.RequestInheritanceSupport(storageType);
            if (needsType) AddMetadata(data, KeyInstanceType, new fsData(instanceType.FullName));
            if (id >= 0) _writtenData[id] = data;

            foreach (fsObjectProcessor processor in processors) processor.OnAfterSerialize(storageType, instance, ref data);
            return result;
        }

        // Puts a meta entry first in an object's data; any other value is wrapped as {meta, "$content": value}.
        private static void AddMetadata(fsData data, string key, fsData value)
        {
            var dict = new Dictionary<string, fsData>(StringComparer.Ordinal) { { key, value } };
            if (data.IsDictionary)
            {
                foreach (KeyValuePair<string, fsData> entry in data.AsDictionary) dict[entry.Key] = entry.Value;
            }
            else
            {
                dict[KeyContent] = new fsData { RawValue = data.RawValue };
            }
            data.RawValue = dict;
        }

        private void FinishSerialize()
        {
            foreach (int id in _referencedIds)
            {
                fsData data;
                if (_writtenData.TryGetValue(id, out data)) AddMetadata(data, KeyObjectDefinition, new fsData(id.ToString()));
            }
            _writtenIds.Clear();
            _writtenData.Clear();
            _referencedIds.Clear();
        }

        public fsResult TryDeserialize(fsData data, Type storageType, ref object result)
        {
            return TryDeserialize(data, storageType, null, ref result);
        }

        public fsResult TryDeserialize(fsData data, Type storageType, Type overrideConverterType, ref object result)
        {
            _depth++;
            try
            {
                return InternalDeserialize(data, storageType, overrideConverterType, ref result);
            }
            finally
            {
                if (--_depth == 0) _readObjects.Clear();
            }
        }

        private fsResult InternalDeserialize(fsData data, Type storageType, Type overrideConverterType, ref object result)
        {
            if (data == null || data.IsNull)
            {
                result = null;
                return fsResult.Success;
            }
            var messages = fsResult.Success;
            Type objectType = storageType;
            string definedId = null;
            if (data.IsDictionary)
            {
                Dictionary<string, fsData> dict = data.AsDictionary;
                fsData meta;
                if (dict.TryGetValue(KeyObjectReference, out meta) && meta.IsString)
                {
                    if (!_readObjects.TryGetValue(meta.AsString, out result)) return fsResult.Fail("No object with $id " + meta.AsString + " precedes its reference");
                    return fsResult.Success;
                }
                bool hasMeta = false;
                if (dict.TryGetValue(KeyObjectDefinition, out meta) && meta.IsString)
                {
                    definedId = meta.AsString;
                    hasMeta = true;
                }
                if (dict.TryGetValue(KeyInstanceType, out meta) && meta.IsString)
                {
                    hasMeta = true;
                    Type found = FindType(meta.AsString);
                    if (found == null) messages.AddMessage("Ignoring type specifier; the type " + meta.AsString + " was not found");
                    else if (!storageType.IsAssignableFrom(found)) messages.AddMessage("Ignoring type specifier; " + meta.AsString + " is not a " + storageType.CSharpName());
                    else objectType = found;
                }
                if (hasMeta)
                {
                    if (dict.TryGetValue(KeyContent, out meta)) data = meta;
                    else data = new fsData(dict.Where(e => e.Key != KeyObjectDefinition && e.Key != KeyInstanceType)
                        .ToDictionary(e => e.Key, e => e.Value, StringComparer.Ordinal));
                }
            }
            if (objectType == typeof(object) && !data.IsDictionary)
            {
                result = PlainValue(data);
                return messages;
            }

            fsBaseConverter converter = GetConverter(objectType, overrideConverterType);
            List<fsObjectProcessor> processors = GetProcessors(objectType);
            foreach (fsObjectProcessor processor in processors) processor.OnBeforeDeserialize(storageType, ref data);

            if (result == null || result.GetType() != objectType) result = converter.CreateInstance(data, objectType);
            if (definedId != null) _readObjects[definedId] = result;
            messages += converter.TryDeserialize(data, ref result, objectType);
            if (messages.Failed) return messages;

            foreach (fsObjectProcessor processor in processors) processor.OnAfterDeserialize(storageType, result);
            return messages;
        }

        // A value stored as object with no "$type": the nearest plain .NET value.
        private static object PlainValue(fsData data)
        {
            switch (data.Type)
            {
                case fsDataType.Boolean: return data.AsBool;
                case fsDataType.Int64: return data.AsInt64;
                case fsDataType.Double: return data.AsDouble;
                case fsDataType.String: return data.AsString;
                case fsDataType.Array: return data.AsList.Select(PlainValue).ToList();
                default: return null;
            }
        }

        private static readonly Dictionary<string, Type> _typesByName = new Dictionary<string, Type>();

        private static Type FindType(string name)
        {
            lock (_typesByName)
            {
                Type type;
                if (_typesByName.TryGetValue(name, out type)) return type;
                type = Type.GetType(name);
                if (type == null)
                {
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        type = assembly.GetType(name);
                        if (type != null) break;
                    }
                }
                _typesByName[name] = type;
                return type;
            }
        }
    }
}
