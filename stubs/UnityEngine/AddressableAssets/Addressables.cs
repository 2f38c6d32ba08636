// Stand-in for Unity's UnityEngine.AddressableAssets.Addressables: loads an asset through Resources (Game/Resources/<key>.json,
// a label being the folder Game/Resources/<label>/), completing on the next frame; a key with no asset gives a failed handle
// (Status Failed, Result null, OperationException set). Scenes load through SceneManager. AssetDatabase (not engine API) is the
// engine's asset database: the host holds a prefab (or any asset) under its address there, and a load of that address gives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.AddressableAssets.ResourceLocators;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceLocations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        static readonly IResourceLocator[] s_locators = { new ResourcesLocator() };

        public static IEnumerable<IResourceLocator> ResourceLocators => s_locators;

        /// <summary>The engine's asset database (not engine API): assets that the host holds, by address; EngineLoop.Reset empties it.</summary>
        public static readonly Dictionary<string, Object> AssetDatabase = new Dictionary<string, Object>();

        /// <summary>The address a key stands for: a location's key, an asset reference's runtime key, or the key's text.</summary>
        internal static string KeyOf(object key)
        {
            switch (key)
            {
                case null:
                    return null;
                case IResourceLocation location:
                    return location.PrimaryKey;
                case AssetReference reference:
                    return reference.RuntimeKey?.ToString();
                default:
                    return key.ToString();
            }
        }

        static Exception InvalidKey(object key, Type type)
        {
            return new InvalidKeyException("No asset found for Key=" + KeyOf(key) + ", Type=" + type);
        }

        internal static object LoadNow(object key, Type type)
        {
            if (key is AssetLocation located && type.IsInstanceOfType(located.Asset))
            {
                return located.Asset;
            }
            string path = KeyOf(key);
            if (string.IsNullOrEmpty(path))
            {
                throw InvalidKey(key, type);
            }
            if (AssetDatabase.TryGetValue(path, out Object held) && type.IsInstanceOfType(held))
            {
                return held;
            }
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                Object[] all = Resources.LoadAll(path, element);
                if (all == null || all.Length == 0)
                {
                    throw InvalidKey(key, type);
                }
                Array array = Array.CreateInstance(element, all.Length);
                Array.Copy(all, array, all.Length);
                return array;
            }
            Object asset = Resources.Load(path, type);
            if (asset == null)
            {
                throw InvalidKey(key, type);
            }
            return asset;
        }

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            var op = new AssetOperation<TObject>("LoadAssetAsync(" + KeyOf(key) + ")", () => (TObject)LoadNow(key, typeof(TObject)));
            return new AsyncOperationHandle<TObject>(op);
        }

        /// <summary>Every asset of the type under the label (the folder of that name), or the single asset of that address.</summary>
        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(object key, Action<TObject> callback = null)
        {
            var op = new AssetOperation<IList<TObject>>("LoadAssetsAsync(" + KeyOf(key) + ")", () =>
            {
                IList<TObject> list = LoadAll<TObject>(key);
                if (callback != null)
                {
                    foreach (TObject item in list)
                    {
                        callback(item);
                    }
                }
                return list;
            });
            return new AsyncOperationHandle<IList<TObject>>(op);
        }

        static IList<TObject> LoadAll<TObject>(object key)
        {
            string path = KeyOf(key);
            if (string.IsNullOrEmpty(path))
            {
                throw InvalidKey(key, typeof(TObject));
            }
            var list = Resources.LoadAll(path, typeof(TObject)).OfType<TObject>().ToList();
            if (list.Count == 0 && Resources.Load(path, typeof(TObject)) is TObject single)
            {
                list.Add(single);
            }
            if (list.Count == 0)
            {
                throw InvalidKey(key, typeof(TObject));
            }
            return list;
        }

        public static AsyncOperationHandle<IList<IResourceLocation>> LoadResourceLocationsAsync(object key, Type type = null)
        {
            var op = new AssetOperation<IList<IResourceLocation>>("LoadResourceLocationsAsync(" + KeyOf(key) + ")", () =>
            {
                s_locators[0].Locate(key, type, out IList<IResourceLocation> locations);
                return locations ?? new List<IResourceLocation>();
            });
            return new AsyncOperationHandle<IList<IResourceLocation>>(op);
        }

        /// <summary>
        /// trackHandle is ignored in this stub; in Unity a tracked handle lets
        /// Addressables.ReleaseInstance release the instance together with the load that made it.
        /// </summary>
        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, Transform parent = null, bool instantiateInWorldSpace = false, bool trackHandle = true)
        {
            var op = new AssetOperation<GameObject>("InstantiateAsync(" + KeyOf(key) + ")", () =>
            {
                var prefab = (GameObject)LoadNow(key, typeof(GameObject));
                return Object.Instantiate(prefab, parent, instantiateInWorldSpace);
            });
            return new AsyncOperationHandle<GameObject>(op);
        }

        /// <summary>Loads the scene named by the key's last part ("Scenes/Dam" loads "Dam") through SceneManager.</summary>
        public static AsyncOperationHandle<SceneInstance> LoadSceneAsync(object key, LoadSceneMode loadMode = LoadSceneMode.Single, bool activateOnLoad = true, int priority = 100)
        {
            string address = KeyOf(key);
            var op = new AssetOperation<SceneInstance>("LoadSceneAsync(" + address + ")", null, false);
            if (string.IsNullOrEmpty(address))
            {
                EngineLoop.OnNextFrame(() => op.Finish(default, InvalidKey(key, typeof(SceneInstance))));
                return new AsyncOperationHandle<SceneInstance>(op);
            }
            string sceneName = Path.GetFileNameWithoutExtension(address.Replace('\\', '/').Split('/').Last());
            // activateOnLoad is never passed on here, whereas in Unity false keeps the loaded
            // scene inactive until SceneInstance.ActivateAsync is called.
            AsyncOperation load = SceneManager.LoadSceneAsync(sceneName, loadMode);
            load.priority = priority;
            load.completed += _ =>
            {
                Scene scene = SceneManager.GetSceneAt(SceneManager.sceneCount - 1);
                op.Finish(new SceneInstance { Scene = scene }, null);
            };
            return new AsyncOperationHandle<SceneInstance>(op);
        }

        /// <summary>
        /// Only flags the operation as released and unloads nothing, unlike Unity's Addressables,
        /// which counts a handle's references and unloads the asset once none remain.
        /// </summary>
        public static void Release<TObject>(AsyncOperationHandle<TObject> handle)
        {
            if (!handle.IsValid())
            {
                Debug.LogError("Addressables.Release was called on an invalid operation handle.");
                return;
            }
            handle.Operation.Released = true;
        }
    }
}
