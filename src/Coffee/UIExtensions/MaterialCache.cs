using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Coffee.UIExtensions
{
	/// <summary>
	/// Material cache.
	/// </summary>
	public class MaterialCache
	{
		//############################
		// Static Members.
		//############################
		/// <summary>
		/// The material caches.
		/// </summary>
		public static List<MaterialCache> materialCaches = new List<MaterialCache>();

		/// <summary>
		/// Register the specified hash, texture and onCreateMaterial.
		/// </summary>
		/// <param name="hash">Hash.</param>
		/// <param name="texture">Texture.</param>
		/// <param name="onCreateMaterial">On create material.</param>
		public static MaterialCache Register(ulong hash, Texture texture, System.Func<Material> onCreateMaterial)
		{
			// Linear search of one static list shared by every caller.
			var mc = materialCaches.FirstOrDefault(x=>x.hash == hash);

			if (mc != null)
			{
				// Unity's bool conversion on a Material is false once it is destroyed. Such an
				// entry is dropped and rebuilt with a count of 1 instead of being counted.
				if(mc.material)
				{
					mc.referenceCount++;
				}
				else
				{
					materialCaches.Remove (mc);
					mc = null;
				}
			}
			
			if (mc == null)
			{
				// onCreateMaterial runs only on a cache miss.
				mc = new MaterialCache ()
                {
                    hash = hash,
                    material = onCreateMaterial (),
                    referenceCount = 1
                };
                materialCaches.Add (mc);
			}

			return mc;
		}

		/// <summary>
		/// Register the specified hash and onCreateMaterial.
		/// </summary>
		/// <param name="hash">Hash.</param>
		/// <param name="onCreateMaterial">On create material.</param>
		public static MaterialCache Register(ulong hash, System.Func<Material> onCreateMaterial)
		{
			// Unlike the overload above, this one does not check for a destroyed material.
			var mc = materialCaches.FirstOrDefault(x=>x.hash == hash);

			if (mc != null)
			{
				mc.referenceCount++;
			}

			if(mc == null)
			{
				mc = new MaterialCache ()
                {
                    hash = hash,
                    material = onCreateMaterial (),
                    referenceCount = 1,
                };
                materialCaches.Add (mc);
			}

			return mc;
		}

        /// <summary>
        /// Unregister the specified cache.
        /// </summary>
        /// <param name="cache">Cache.</param>
        public static void Unregister(MaterialCache cache)
		{
			if (cache == null)
				return;

			cache.referenceCount--;

			// The entry is removed when the count reaches zero. The material reference is cleared,
			// but the material is not destroyed here.
			if (cache.referenceCount <= 0)
			{
				materialCaches.Remove (cache);
				cache.material = null;
			}
		}
        
        //############################
        // Public Members.
        //############################
        /// <summary>
        /// Gets the hash.
        /// </summary>
        /// <value>The hash.</value>
        public ulong hash { get; private set; }

		/// <summary>
		/// Gets the reference count.
		/// </summary>
		/// <value>The reference count.</value>
		public int referenceCount { get; private set; }

        /// <summary>
        /// Gets the texture.
        /// </summary>
        /// <value>The texture.</value>
        public Texture texture { get; private set; }

        /// <summary>
        /// Gets the material.
        /// </summary>
        /// <value>The material.</value>
        public Material material { get; private set; }
    }
}
