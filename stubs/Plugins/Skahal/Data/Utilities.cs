// Replacement for the maker's framework (written from its callers): reflection, memory and particle-system utilities.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Skahal.Reflection
{
	public static class SHReflection
	{
		// Concrete classes implementing the interface in every loaded assembly, ordered by full name.
		public static Type[] FindInterfaceImplementations(Type interfaceType)
		{
			var found = new List<Type>();

			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;

				try
				{
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException ex)
				{
					types = ex.Types;
				}

				foreach (var type in types)
				{
					if (type != null && type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && interfaceType.IsAssignableFrom(type) && !found.Contains(type))
					{
						found.Add(type);
					}
				}
			}

			found.Sort((a, b) => string.CompareOrdinal(a.FullName, b.FullName));
			return found.ToArray();
		}
	}
}

namespace Skahal.MemoryManagement
{
	public static class SHMemoryCleaner
	{
		public static void Clear()
		{
			Resources.UnloadUnusedAssets();
			GC.Collect();
		}
	}
}

namespace Skahal.ParticleSystems
{
	public static class SHParticleEmitterExtensions
	{
		public static void SetEmitRecursively(this GameObject gameObject, bool emit)
		{
			foreach (var emitter in gameObject.GetComponentsInChildren<ParticleEmitter>())
			{
				emitter.emit = emit;
			}
		}

		public static bool IsEmittingAnyParticle(this GameObject gameObject)
		{
			foreach (var emitter in gameObject.GetComponentsInChildren<ParticleEmitter>())
			{
				if (emitter.emit || emitter.particleCount > 0)
				{
					return true;
				}
			}

			return false;
		}
	}
}
