// Plain stand-in for the Petrel/Ocean host: core services (Slb.Ocean.Core), geometry, ranges and
// units. Only the members that the plug-in, its example host and its tests call.
using System;
using System.Collections.Generic;

namespace Slb.Ocean.Basics
{
    public struct Range1<T>
    {
        public Range1(T min, T max)
            : this()
        {
            Min = min;
            Max = max;
        }

        public T Min { get; private set; }
        public T Max { get; private set; }
    }
}

namespace Slb.Ocean.Geometry
{
    public struct Point2
    {
        public Point2(double x, double y)
            : this()
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
    }

    public struct Point3
    {
        public Point3(double x, double y, double z)
            : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
    }
}

namespace Slb.Ocean.Units
{
    public interface IUnitConverter
    {
        double Convert(double value);
    }

    public interface IUnit
    {
        string Symbol { get; }
        string DisplaySymbol { get; }
    }
}

namespace Slb.Ocean.Core
{
    /// <summary>The identity of a domain object in the project.</summary>
    public class Droid
    {
        private readonly string id = Guid.NewGuid().ToString("N");

        public override string ToString()
        {
            return id;
        }
    }

    public class WorkspaceEventArgs : EventArgs
    {
    }

    public class WorkspaceEvents
    {
        public event EventHandler<WorkspaceEventArgs> Closed;

        internal void RaiseClosed()
        {
            if (Closed != null)
                Closed(this, new WorkspaceEventArgs());
        }
    }

    public interface ITransaction : IDisposable
    {
        void Lock(object domainObject);
        void Commit();
    }

    /// <summary>
    /// The host's data manager: transactions and workspace events. Domain objects are changed only
    /// inside an open transaction that has locked them.
    /// </summary>
    public static class DataManager
    {
        private static readonly WorkspaceEvents workspaceEvents = new WorkspaceEvents();
        private static Transaction current;

        public static WorkspaceEvents WorkspaceEvents
        {
            get { return workspaceEvents; }
        }

        public static ITransaction NewTransaction()
        {
            if (current != null)
                throw new InvalidOperationException("A transaction is already open.");
            current = new Transaction();
            return current;
        }

        /// <summary>Throws unless the open transaction has locked one of the objects.</summary>
        public static void CheckLocked(params object[] domainObjects)
        {
            if (current == null || !Array.Exists(domainObjects, o => current.Locked.Contains(o)))
                throw new InvalidOperationException("The object is changed outside a transaction that locks it.");
        }

        /// <summary>Closes the workspace: the project goes and the Closed event is raised.</summary>
        public static void CloseWorkspace()
        {
            Slb.Ocean.Petrel.PetrelProject.PrimaryProject = null;
            workspaceEvents.RaiseClosed();
        }

        private class Transaction : ITransaction
        {
            public readonly List<object> Locked = new List<object>();

            public void Lock(object domainObject)
            {
                Locked.Add(domainObject);
            }

            public void Commit()
            {
            }

            public void Dispose()
            {
                current = null;
            }
        }
    }

    public interface IModule : IDisposable
    {
        void Initialize();
        void Integrate();
        void IntegratePresentation();
        void Disintegrate();
    }

    public interface IModuleAppearance
    {
        string Description { get; }
        string DisplayName { get; }
        string ImageResourceName { get; }
        Uri ModuleUri { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ModuleAppearanceAttribute : Attribute
    {
        public ModuleAppearanceAttribute(Type appearanceType)
        {
            AppearanceType = appearanceType;
        }

        public Type AppearanceType { get; private set; }
    }

    public class ModuleReference
    {
        public ModuleReference(Type moduleType)
        {
            ModuleType = moduleType;
        }

        public Type ModuleType { get; private set; }
    }

    public class PluginIdentifier
    {
        public PluginIdentifier(string typeName, Version version)
        {
            TypeName = typeName;
            Version = version;
        }

        public string TypeName { get; private set; }
        public Version Version { get; private set; }
    }

    public class ModuleTrust
    {
        public ModuleTrust(string publisher, string publicKeyToken)
        {
            Publisher = publisher;
            PublicKeyToken = publicKeyToken;
        }

        public string Publisher { get; private set; }
        public string PublicKeyToken { get; private set; }
    }

    public abstract class Plugin
    {
        public abstract string AppVersion { get; }
        public abstract string Author { get; }
        public abstract string Contact { get; }
        public abstract IEnumerable<PluginIdentifier> Dependencies { get; }
        public abstract string Description { get; }
        public abstract string ImageResourceName { get; }
        public abstract Uri PluginUri { get; }
        public abstract IEnumerable<ModuleReference> Modules { get; }
        public abstract string Name { get; }
        public abstract PluginIdentifier PluginId { get; }
        public abstract ModuleTrust Trust { get; }
        public abstract string DeploymentFolder { get; }
    }

    public interface IDescription
    {
        string Name { get; }
        string ShortDescription { get; }
        string Description { get; }
    }

    public interface IDescriptionSource
    {
        IDescription Description { get; }
    }

    /// <summary>The host's services for the objects it knows: their names and images.</summary>
    public static class CoreSystem
    {
        public static T GetService<T>(object obj) where T : class
        {
            return obj is Slb.Ocean.Petrel.DomainObject.DomainObject ? Slb.Ocean.Petrel.UI.DomainObjectInfo.Instance as T : null;
        }
    }
}
