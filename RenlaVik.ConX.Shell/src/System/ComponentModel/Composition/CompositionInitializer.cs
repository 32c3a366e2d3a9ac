using System.Linq;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace System.ComponentModel.Composition
{
    /// <summary>
    /// CompositionInitializer provides a method to SatisfyImports on an instance
    /// that is not attributed with ImportingConstructor.
    /// </summary>
    public static class CompositionInitializer
    {
        static Func<CompositionContainer> createContainer =
            new Func<CompositionContainer>(CreateCompositionContainer);

        /// <summary>
        /// Satisfy imports on an instance.
        /// </summary>
        /// <param name="attributedPart">Instance to Satisfy imports on.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="attributedPart"/> is <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="attributedPart"/> exports part.
        /// </exception>
        /// <exception cref="CompositionException">
        /// Composition failed, an instance of CompositionException is thrown with details about the errors.
        /// </exception>
        public static void SatisfyImports(object attributedPart)
        {
            if (attributedPart == null)
            {
                throw new ArgumentNullException("attributedPart");
            }

            var batch = new CompositionBatch();
            if (AttributedModelServices.AddPart(batch, attributedPart).ExportDefinitions.Any())
            {
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Strings.ArgumentException_TypeHasExports,
                        attributedPart.GetType().FullName),
                    "attributedPart");
            }

            CompositionContainer container;
            CompositionHost.TryGetOrCreateContainer(createContainer, out container);
            container.Compose(batch);
        }

        private static CompositionContainer CreateCompositionContainer()
        {
            return new CompositionContainer(CompositionHost.CreateDefaultCatalog());
        }
    }
}

namespace System.ComponentModel.Composition
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    internal class Strings {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;

        internal Strings() {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp =
                        new ResourceManager("System.ComponentModel.Composition.Initialization.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type {0} is not allowed to have exports because an instance of this type is passed as an attributedPart parameter.
        /// </summary>
        internal static string ArgumentException_TypeHasExports {
            get {
                return ResourceManager.GetString("ArgumentException_TypeHasExports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation is not valid because the global CompositionContainer has already been initialized. Use SetCompositionContainer when defining your own CompositionInitializer..
        /// </summary>
        internal static string InvalidOperationException_GlobalContainerAlreadyInitialized {
            get {
                return ResourceManager.GetString("InvalidOperationException_GlobalContainerAlreadyInitialized", resourceCulture);
            }
        }
    }
}
