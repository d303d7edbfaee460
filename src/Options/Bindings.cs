/*
 * Maps the configuration, Excel and shapefile export service interfaces to the concrete classes a
 * Ninject kernel hands out for them.
 */
using SharpCrossSection.Managers;
using SharpCrossSection.Services;
using Ninject.Modules;

namespace SharpCrossSection.Options
{
    public class Bindings : NinjectModule
    {
        public override void Load()
        {
            Bind<IConfigService>().To<ConfigManager>();
            Bind<IExcelService>().To<ExcelReaderFactoryManager>();
            Bind<IShapeFileExport>().To<ShapeFileExport>();
        }
    }
}
