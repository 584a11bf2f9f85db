using System.Collections;
using UnityEngine;

namespace SampleUIFramework
{
    /// <summary>
    /// 资源加载管理（可缓存）
    /// </summary>
    public class ResourcesMgr
    {
        private static ResourcesMgr _Instance = null;
        /// <summary>
        /// 缓存的资源
        /// </summary>
        private Hashtable ht = new Hashtable();

        public static ResourcesMgr GetInstance()
        {
            if (_Instance == null)
            {
                _Instance = new ResourcesMgr();
            }
            return _Instance;
        }

        /// <summary>
        /// 从Resources加载资源，isCache为true时缓存
        /// </summary>
        public T LoadResource<T>(string path, bool isCache) where T : Object
        {
            // A cached path is returned even when isCache is false on this call.
            if (ht.Contains(path))
            {
                return ht[path] as T;
            }
            T resource = Resources.Load<T>(path);
            // Null results are never cached, so a missing path goes back to Resources.Load on
            // every call.
            if (isCache && resource != null)
            {
                // Contains above guarantees the key is new, so Add cannot throw here.
                ht.Add(path, resource);
            }
            return resource;
        }
    }
}
