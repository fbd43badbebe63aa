/*
 * Contracts for Curvy generator modules. IOnRequestProcessing is the core: when an input slot asks
 * a connected output slot for data, OnSlotDataRequest gets both slots and the request parameters,
 * and returns an array of CGData. Because of params, callers can pass zero or more parameters
 * without building an array. IOnRequestPath extends it for modules that produce a path, adding its
 * length and whether it closes on itself. IExternalInput reports IPE support. The two resource
 * interfaces cover a counted array of Components and the creation and removal of them.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// Interface to use in custom generator modules that contain external inputs
    /// </summary>
    /// <example>
    /// public class MyGeneratorModule : CGModule, IExternalInput // implement IExternalInput
    ///  {
    ///  #region ### IExternalInput Implementation ###
    /// public bool SupportsIPE {get {return true;}}
    /// CGData[] IOnRequestProcessing.OnSlotDataRequest(CGModuleInputSlot requestedBy, CGModuleOutputSlot requestedSlot, CGDataRequestParameter[] requests)
    ///  {
    ///    switch (requestedBy.Name) {
    ///    case "IPE":
    ///    // in this case we're processing the data
    ///    CGData[] data = new CGData[1] {new CGData(Vector3.zero, this)};
    ///    //do processing ...
    ///    data[0] = newData;
    ///    return data;
    ///    default:
    ///    // for any other sockets we simply return the input
    ///    return new CGData[1] { new CGData(range, this) };
    ///    }
    ///  }
    ///  #endregion
    ///  }
    ///   </example>
    public interface IExternalInput
    {
        /// <summary>
        /// IPE support value
        /// </summary>
        bool SupportsIPE { get;  }
    }

    /// <summary>
    /// Interface to use in custom generator modules that start data processing
    /// </summary>
    /// <example>
    ///  public class MyGeneratorModule : CGModule, IOnRequestPath // Implement IOnRequestPath
    ///  {
    ///  #region ### IOnRequestPath Implementation ###
    ///  float IOnRequestPath.PathLength { get { return 100f; } }
    ///  bool IOnRequestPath.PathIsClosed { get { return false; } }
    /// 
    /// CGData[] IOnRequestProcessing.OnSlotDataRequest(CGModuleInputSlot requestedBy, CGModuleOutputSlot requestedSlot, CGDataRequestParameter[] requests)
    /// {
    ///    // here you can override the View Distance and LOD
    ///    ((IOnRequestPath)this).ViewDistance = 250;
    ///    ((IOnRequestPath)this).DetailDistance = 50;
    ///    return new CGData[] { }; // no valid data will be returned
    /// }
    ///  #endregion
    ///  }
    ///  </example>
    public interface IOnRequestPath :IOnRequestProcessing
    {
        /// <summary>
        /// The output path lenght
        /// </summary>
        float PathLength { get; }
        /// <summary>
        /// Whether or not the output path is closed
        /// </summary>
        bool PathIsClosed { get; }
    }

    /// <summary>
    /// Interface to use in custom generator modules
    /// </summary>
    /// <example>
    /// public class MyGeneratorModule: CGModule, IOnRequestProcessing // Implement IOnRequestProcessing
    /// {
    ///   #region ### IOnRequestProcessing Implmentation ###
    ///  CGData[] IOnRequestProcessing.OnSlotDataRequest(CGModuleInputSlot requestedBy, CGModuleOutputSlot requestedSlot, CGDataRequestParameter[] requests)
    ///  {
    ///      switch (requestedBy.Name) { // We support multiple input sockets, so check which one is the data provider
    ///          case "xIn": // in our example we have a socket named 'xIn'
    ///              {
    ///              // get the data from the built in helper method
    ///              CGData[] data = ((IOnRequestProcessing)this).GetData(requestedSlot, requests);
    ///              
    ///              // process it ...
    ///              float[] myData = new float[data[0].Length];
    ///              for (int i=0; i<myData.Length;i++)
    ///                  myData[i] = Mathf.Sin(data[0][i]);
    ///              // after we processed it, we have to return it so the pipeline knows how to proceed
    ///              return myData;
    ///              }
    ///          case "yIn":
    ///              return ((IOnRequestProcessing)this).GetData(requestedSlot, requests);
    ///          default:
    ///              throw new UndefinedSocketException(this,requestedSlot);
    ///      }
    ///  }
    /// #endregion
    /// }
    /// </example>
    public interface IOnRequestProcessing
    {
        /// <summary>
        /// This method is called whenever an input slot requests data on a connected output socket
        /// </summary>
        /// <param name="requestedBy">Input slot</param>
        /// <param name="requestedSlot">Output slot</param>
        /// <param name="requests">Additional Parameters</param>
        /// <returns></returns>
        CGData[] OnSlotDataRequest(CGModuleInputSlot requestedBy, CGModuleOutputSlot requestedSlot, params CGDataRequestParameter[] requests);
    }

    /// <summary>
    /// ICGResourceCollection is used for the ResourceManager
    /// </summary>
    public interface ICGResourceCollection
    {
        /// <summary>
        /// Number of items
        /// </summary>
        int Count { get; }
        /// <summary>
        /// As Array
        /// </summary>
        Component[] ItemsArray { get; }
    }

    /// <summary>
    /// Create and Destroy both receive the owning module and a context string. An implementation
    /// can therefore base its work on either, and the same pair is available when removing what it
    /// made.
    /// </summary>
    public interface ICGResourceLoader
    {
        /// <summary>
        /// Returns the new object typed only as Component, so callers cast it to the concrete type
        /// they expect.
        /// </summary>
        Component Create(CGModule module, string context);
        /// <summary>
        /// Removes obj for the module under the given context. kill is passed through as a separate
        /// flag, and what it changes is left to each implementation.
        /// </summary>
        void Destroy(CGModule module, Component obj, string context, bool kill);
    }
}
