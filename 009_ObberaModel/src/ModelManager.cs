/*
 * Discovers model plugins by loading each ObberaModel*.dll next to this assembly and creating one
 * instance of each concrete ModelBase subclass it contains. LoadModels clears the shared
 * dictionary, hands each loaded assembly to LoadModelsFromAssembly, and returns the dictionary
 * keyed by model type. A failure in one file or one type is logged and skipped, so it does not
 * stop the rest from loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SydaTia;
using log4net;

namespace Obbera.Model
{
    /// <summary>
    /// Create and store models
    /// </summary>
    public class ModelManager
    {
        /// <summary>
        /// Keyed by concrete type, so each model class has at most one instance.
        /// </summary>
        private Dictionary<Type, ModelBase> AllModels;
        private ILog Logger = LogManager.GetLogger(typeof(ModelManager).FullName);

        public ModelManager()
        {
            this.AllModels = new Dictionary<Type,ModelBase>();
        }

        /// <summary>
        /// create new models
        /// </summary>
        public Dictionary<Type,ModelBase> LoadModels()
        {
            Logger.Debug("entering LoadModels()");

            // The returned dictionary is this same object, so a second call also empties and
            // refills what earlier callers hold.
            AllModels.Clear();

            FileInfo assemblyFileInfo = new FileInfo(GetType().Assembly.Location);
            DirectoryInfo directoryInfo = new DirectoryInfo(assemblyFileInfo.DirectoryName);
            // Only files named ObberaModel*.dll in this assembly's own folder are considered.
            FileInfo[] plugins = directoryInfo.GetFiles("ObberaModel*.dll");
            foreach (FileInfo plugin in plugins)
            {
                Logger.Debug("processing " + plugin.FullName);
                try
                {
                    // Errors from loading the file, or from GetTypes inside the helper, land in
                    // the catch below; the file is then skipped with no models added from it.
                    Assembly externalAssembly = Assembly.LoadFrom(plugin.FullName);
                    LoadModelsFromAssembly(externalAssembly);
                }
                catch (Exception ex)
                {
                    Logger.Info("Problem with this assembly:");
                    Logger.Info(Format.Exception(ex));
                }
            }

            Logger.Debug("leaving LoadModels after finding " + AllModels.Count + " models");
            return AllModels;
        }

        /// <summary>
        /// create new models of an assembly
        /// </summary>
        /// <param name="assembly">assembly, which was checked for models</param>
        private void LoadModelsFromAssembly(Assembly assembly)
        {
            Logger.Debug("entering LoadModelsFromAssembly(" + assembly.FullName + ")");

            foreach (Type type in assembly.GetTypes())
            {
                Logger.Debug("processing " + type.ToString());
                // Abstract types, which include interfaces and ModelBase itself, cannot be created
                // and are passed over.
                if (!(type.IsAbstract))
                {
                    Logger.Info("is not abstract");
                    try
                    {
                        Type baseType;
                        // The test uses type, not baseType, so the first pass decides for
                        // ModelBase types. Later passes only repeat the log line for other types.
                        // A type whose direct base name starts with "System." is never examined.
                        for (baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
                        {
                            if (baseType.ToString().StartsWith("System."))
                            {
                                break;
                            }

                            if (type.IsSubclassOf(typeof(ModelBase)))
                            {
                                Logger.Info("is derived from ModelBase");
                                // Needs a public parameterless constructor; a constructor that
                                // throws, such as ModelIEBase rejecting its FileTypeName, reaches
                                // the catch below and the type is not added.
                                ModelBase newModel = (ModelBase)Activator.CreateInstance(type);
                                // A model whose Init returns false is dropped after creation and
                                // never stored.
                                if (!newModel.Init())
                                {
                                    break;
                                }

                                AllModels.Add(type, newModel);
                                break;
                            }
                            else
                            {
                                Logger.Info("but not derrived from Obbera.Model.ModelBase");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged at Error level, then the loop continues with the next type of the
                        // same assembly.
                        Logger.Error("problem at " + type.ToString() + ": ");
                        Logger.Error(Format.Exception(ex));
                    }

                }
            }
            Logger.Debug("leaving LoadModelsFromAssembly()");
        }
    }
}
