// Stand-in for the host (not the real host): the plug-in interfaces that the report and the example use.
using System;
using Sellezo.MelvaRio.BusinessLayer.BusinessObjects;

namespace Sellezo.MelvaRio.Interfaces
{
    /// <summary>The application that hosts a plug-in.</summary>
    public interface IPlugInHost
    {
    }

    /// <summary>A host that offers the wells selected for a report.</summary>
    public interface IPlugInReportHost : IPlugInHost
    {
        /// <summary>Numbers of the wells to report.</summary>
        int[] GetCellArrayList();
    }

    /// <summary>A report plug-in: the host sets Host, calls Initialize, then GeneratePdfReport.</summary>
    public interface IPlugInReport : IDisposable
    {
        IPlugInHost Host { get; set; }
        void Initialize();
        void GeneratePdfReport(IRunData run, string path);
    }
}
