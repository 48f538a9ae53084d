/*
 * Declares the WCF contracts through which clients call a remote test-system server and receive
 * notifications back from it. The areas covered are system and channel data, file transfer,
 * models, stimulus sessions, faults, error providers, projects, custom devices, native
 * model-library access, data logging and waveform streaming. Every service contract except
 * IFileTransferServices derives from IServiceStatusSubscription. Its callback,
 * IServiceStatusCallback, is the root of every callback interface here, so each duplex client can
 * handle the closing and keep-alive notifications. Newer contracts extend older ones and rename
 * their overloads with OperationContract Name. Most operations return Error and pass their results
 * back through out parameters.
 */
using System;
using System.ServiceModel;
using NationalInstruments.VeriStand.Data;

namespace NationalInstruments.VeriStand.Contracts
{
    /// <summary>
    /// The members take the default values 0, 1 and 2 in declaration order, so GatewayService is 0
    /// and MdlWrapService is 2. Inserting a member before an existing one shifts the numbers of
    /// every member after it.
    /// </summary>
    public enum ServerServiceLocation
    {
        GatewayService,
        ProjectService,
        MdlWrapService
    }

    /// <summary>
    /// CallbackContract makes this a duplex contract: a client must supply an
    /// IDataServiceStatusCallback implementation. The service can then invoke OnSystemStateChange
    /// and the inherited closing and keep-alive callbacks on it, besides answering the
    /// request-reply operations below.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IDataServiceStatusCallback))]
    public interface IDataServices : IServiceStatusSubscription
    {
        /// <summary>
        /// The state is a plain byte rather than an enum, so serialization imposes no range on it
        /// and any value from 0 to 255 can arrive.
        /// </summary>
        [OperationContract]
        Error GetEngineState(out byte state,
            out string workspace_file,
            out string systemdefinition_file,
            out string ip_address);

        /// <summary>
        /// The timeout is unsigned, so a negative value cannot be expressed; the contract itself
        /// fixes no unit for it.
        /// </summary>
        [OperationContract]
        Error RunWorkspaceFile(string file_path,
            bool launch_workspace,
            bool deploy_systemdefinition,
            uint timeout,
            string user_name,
            string password);

        [OperationContract]
        Error StopWorkspaceFile(string password);

        [OperationContract]
        Error LockWorkspaceFile(string old_password, string new_password);

        /// <summary>
        /// Names and values travel as two separate arrays, and nothing in the signature ties the
        /// length of values to the length of channels.
        /// </summary>
        [OperationContract]
        Error GetMultipleChannelValues(
            string[] channels,
            out double[] values);

        /// <summary>
        /// A matrix comes back as two dimensions beside one flat array. For a 2 by 3 channel, the
        /// six values arrive in a single double array, and the element order is set by the
        /// implementation, not by this signature.
        /// </summary>
        [OperationContract]
        Error GetChannelVectorValues(
            string channel,
            out uint rowDim,
            out uint colDim,
            out double[] values);

        /// <summary>
        /// The two arrays are serialized exactly as sent, even if their lengths differ; only the
        /// implementation can reject a mismatch.
        /// </summary>
        [OperationContract]
        Error SetMultipleChannelValues(
            string[] name,
            double[] newVal);

        [OperationContract]
        Error SetChannelVectorValues(string channel,
            double[] newValues);

        [OperationContract]
        Error GetMultipleSystemNodesData(
            string[] nodeNames,
            out NodeInfoType[] infos);

        [OperationContract]
        Error GetSystemNodeChildren(
            string nodeName,
            out NodeInfoType[] nodes);

        [OperationContract]
        Error GetAliasList(out string[] aliases, out string[] channels);

        /// <summary>
        /// The uint returned here is the same type that UnreserveStimulusProfileManager,
        /// RunStimulusProfile and StopStimulusProfile take as taskID. The contract does not itself
        /// force a caller to reserve before running.
        /// </summary>
        [OperationContract]
        Error ReserveStimulusProfileManager(out uint taskID);

        [OperationContract]
        Error UnreserveStimulusProfileManager(uint taskID);

        [OperationContract]
        Error GetStimulusProfileManagerState(out byte state);

        [OperationContract]
        Error RunStimulusProfile(uint taskID,
            string file_path,
            string base_log_path,
            uint timeout,
            bool auto_start,
            bool stop_on_disconnect);

        [OperationContract]
        Error StopStimulusProfile(uint taskID);

        [OperationContract]
        Error GetStimulusProfileFile(out string file_path);

        [OperationContract]
        Error GetStimulusProfileResult(out byte result, out string result_file);
    }

    /// <summary>
    /// The callback contract here derives from IDataServiceStatusCallback, the callback of the base
    /// IDataServices. WCF requires a derived contract's callback to match or extend its base's
    /// callback, and this chain keeps the two contracts compatible.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IDataServiceStatusCallback2))]
    public interface IDataServices2 : IDataServices, IServiceStatusSubscription
    {
        /// <summary>
        /// WCF needs each operation name to be unique across a contract and the contracts it
        /// inherits. This overload of the inherited GetEngineState therefore needs its own Name,
        /// which is also the name used on the wire. Renaming it would stop existing clients from
        /// reaching the operation.
        /// </summary>
        [OperationContract(Name = "GetEngineState_Targets")]
        Error GetEngineState(out byte state,
            out string systemdefinition_file,
            out String[] targets);

        [OperationContract]
        Error ConnectToSystem(string file_path,
            bool deploy,
            uint timeout,
            string calibrationFilePath,
            String[] filteredTargets,
            bool do_not_start_models);

        [OperationContract]
        Error ReconnectToSystem(string target,
            bool deploy,
            uint timeout,
            string calibrationFilePath);

        [OperationContract]
        Error DisconnectFromSystem(string password, bool undeploy);

        /// <summary>
        /// Being one-way, this returns nothing. The caller does not wait for the disconnect to
        /// finish and gets no Error back, unlike DisconnectFromSystem, which takes the same
        /// parameters.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AsyncDisconnectFromSystem(string password, bool undeploy);

        [OperationContract]
        Error LockConnection(string old_password, string new_password);

       /// <summary>
       /// The Int64 streamIds returned here are the same type that UndeployUDPChannelStreamSession
       /// accepts. clientPort and the returned port are UInt16, limiting them to 0 through 65535.
       /// </summary>
       [OperationContract]
        Error DeployUDPChannelStreamSession(string[] channels,
            double maxRate,
            bool multicast,
            UInt16 clientPort,
            byte byteOrder,
            out string address,
            out UInt16 port,
            out int max_packet_size,
            out int[] channel_ids,
            out int[] packet_ids,
            out Int64[] streamIds);

        [OperationContract]
        Error UndeployUDPChannelStreamSession(Int64[] streamIds);

        [OperationContract]
        Error StartDataLogging(string configuration_name, LogInfoType logging_configuration);

        [OperationContract]
        Error StopDataLogging(string configuration_name);

        /// <summary>
        /// This variant of SetMultipleChannelValues takes DataArray elements instead of plain
        /// doubles, again as two independent arrays.
        /// </summary>
        [OperationContract]
        Error SetChannelValues(string[] parameters,
            DataArray[] values);

        /// <summary>
        /// The first six parameters match the inherited RunStimulusProfile. The added
        /// parameter_files forces a distinct wire name, which has to stay "RunStimulusProfile2" for
        /// existing clients.
        /// </summary>
        [OperationContract(Name = "RunStimulusProfile2")]
        Error RunStimulusProfile(uint taskID,
            string file_path,
            string base_log_path,
            uint timeout,
            bool auto_start,
            bool stop_on_disconnect,
            string[] parameter_files);

        [OperationContract]
        Error GetTargetState(string target, out byte state);

        [OperationContract]
        Error GetSystemDefinitionMD5Checksum(out String md5);

        [OperationContract]
        Error RestartEngine(string ip, string os);

        [OperationContract]
        Error GetChannelValues(string[] names, out DataArray[] values);

        [OperationContract]
        Error DisconnectTarget(string target, bool undeploy_system_definition);
    }

    /// <summary>
    /// This is the only service contract here with neither a callback nor the subscription base.
    /// Both operations are plain request-reply exchanges built on message types.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0", SessionMode = SessionMode.Allowed)]
    public interface IFileTransferServices
    {
        [OperationContract]
        FileReceivedInfo UploadFile(FileTransferMessage message);

        [OperationContract]
        FileTransferMessage DownloadFile(FileSendInfo request);
    }

    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IServiceStatusCallback))]
    public interface IModelServices : IServiceStatusSubscription
    {
        [OperationContract]
        Error GetModelList(out string[] models);

        /// <summary>
        /// Execution state comes back as a raw byte together with a time value.
        /// SetModelExecutionState takes the same byte type, so a state read here can be passed back
        /// there.
        /// </summary>
        [OperationContract]
        Error GetModelExecutionState(
            string modelpath,
            out double time,
            out byte status);

        [OperationContract]
        Error SetModelExecutionState(string modelpath, byte status);

        /// <summary>
        /// A single bool selects whether the model state is saved to or restored from filepath,
        /// instead of having two operations.
        /// </summary>
        [OperationContract]
        Error SaveRestoreModelState(
            string modelpath,
            string filepath,
            bool save);

        [OperationContract]
        Error GetParametersList(out string[] parameters);

        [OperationContract]
        Error SetMultipleParameterValues(string[] parameters, double[] newValues);

        [OperationContract]
        Error GetMultipleParameterValues(string[] parameters, out double[] values);

        [OperationContract]
        Error SetParameterVectorValues(string parameter, double[] newValues);

        [OperationContract]
        Error GetParameterVectorValues(string parameter, out uint rowDim, out uint colDim, out double[] values);
    }

    /// <summary>
    /// Each inherited operation gains a target-qualified overload, renamed with a "2" suffix so
    /// that both forms stay callable on the same endpoint.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IModelServiceStatusCallback))]
    public interface IModelServices2 : IModelServices, IServiceStatusSubscription
    {
        [OperationContract]
        Error RegisterForParameterValueChange(string target, string parameter);

        [OperationContract]
        Error UnregisterForParameterValueChange(string target, string parameter);

        /// <summary>
        /// This returns bool instead of Error, so, unlike its neighbours, the call has no Error
        /// result through which to report a problem.
        /// </summary>
        [OperationContract]
        bool DoesParameterExist(string target, string parameter);

        [OperationContract(Name = "SetParameterValues2")]
        Error SetParameterValues(string target, string[] parameters, DataArray[] values);

        [OperationContract(Name = "GetModelList2")]
        Error GetModelList(string target, out string[] models);

        [OperationContract(Name = "GetModelExecutionState2")]
        Error GetModelExecutionState(string target, string model,
            out double time,
            out byte status);

        [OperationContract(Name = "SetModelExecutionState2")]
        Error SetModelExecutionState(string target, string model, byte status);

        [OperationContract(Name = "SaveRestoreModelState2")]
        Error SaveRestoreModelState(
            string target,
            string model,
            string filepath,
            bool save);

        [OperationContract(Name = "GetParametersList2")]
        Error GetParametersList(string target, out string[] parameters);

        /// <summary>
        /// This is the third GetParametersList in this contract hierarchy, after the inherited one
        /// and GetParametersList2, so it needs its own wire name. It returns each parameter's row
        /// and column sizes in two extra arrays.
        /// </summary>
        [OperationContract(Name = "GetParametersListWithDimensions")]
        Error GetParametersList(string target, out string[] parameters, out uint[] rowDims, out uint[] colDims);

        [OperationContract(Name = "SetMultipleParameterValues2")]
        Error SetMultipleParameterValues(string target, string[] parameters, double[] newValues);

        [OperationContract(Name = "GetMultipleParameterValues2")]
        Error GetMultipleParameterValues(string target, string[] parameters, out double[] values);

        [OperationContract(Name = "SetParameterVectorValues2")]
        Error SetParameterVectorValues(string target, string parameter, double[] newValues);

        [OperationContract(Name = "GetParameterVectorValues2")]
        Error GetParameterVectorValues(string target, string parameter, out uint rowDim, out uint colDim, out double[] values);

        [OperationContract(Name = "GetMultipleParameterDataArrayValues")]
        Error GetMultipleParameterDataArrayValues(string target, string[] parameters, out DataArray[] values);

        [OperationContract]
        Error UpdateParametersFromFile(string target, string[] parameter_files);

        /// <summary>
        /// The signature carries no values back, only an Error.
        /// IModelServiceStatusCallback.OnSignalValuesReceived is the shown member with matching
        /// target, model and index parameters plus a values array.
        /// </summary>
        [OperationContract]
        Error GetSignalValues(string target, string modelName, int[] signalIndices);
    }

    /// <summary>
    /// DeploySession yields the session_id string that every other session and sequence operation
    /// takes. Sequence-level operations address one target, while session-level operations take a
    /// targets array.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IStimulusProfileSessionServiceStatusCallback))]
    public interface IStimulusProfileSessionServices : IServiceStatusSubscription
    {
        [OperationContract]
        Error DeploySession(String[] targets,
            StimulusProfileSessionData session_data,
            bool auto_start,
            out String session_id);

        [OperationContract]
        Error UndeploySession(String[] targets, String session_id);

        /// <summary>
        /// The found flag reports separately whether the id matched a session, apart from the Error
        /// result.
        /// </summary>
        [OperationContract]
        Error GetSessionData(String session_id, out StimulusProfileSessionData session_data, out bool found);

        [OperationContract]
        Error GetSequenceReturnValue(String target, String session_id, String sequence_name, out DataValue return_value);

        [OperationContract]
        Error GetSequenceState(String target, String session_id, String sequence_name, out byte sequence_state);

        [OperationContract]
        Error AbortSequence(String target, String session_id, String sequence_name);

        [OperationContract]
        Error StopSequence(String target, String session_id, String sequence_name);

        [OperationContract]
        Error SingleStepSequence(String target, String session_id, String sequence_name);

        [OperationContract]
        Error PauseSequence(String target, String session_id, String sequence_name);

        [OperationContract]
        Error RunSequence(String target, String session_id, String sequence_name);

        [OperationContract]
        Error GetSequenceTime(String target, String session_id, String sequence_name, out double time);

        [OperationContract]
        Error AbortSession(String[] targets, String session_id);

        [OperationContract]
        Error PauseSession(String[] targets, String session_id);

        [OperationContract]
        Error SingleStepSession(String[] targets, String session_id);

        [OperationContract]
        Error StopSession(String[] targets, String session_id);

        [OperationContract]
        Error RunSession(String[] targets, String session_id);

        /// <summary>
        /// LockSession, UnlockSession and IsSessionLocked form a password-based lock keyed by
        /// session_id. Locking takes the old and the new password, so the same call also changes an
        /// existing password.
        /// </summary>
        [OperationContract]
        Error LockSession(String session_id, String old_password, String new_password);

        [OperationContract]
        Error UnlockSession(String session_id, String password);

        [OperationContract]
        Error IsSessionLocked(String session_id, out bool locked);

        [OperationContract]
        Error GetAllDeployedSessions(out String[] session_ids);

        [OperationContract]
        Error GetOwningTarget(String channel, out String target);

        [OperationContract]
        Error GetDefaultTarget(out string target);
    }

    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IServiceStatusCallback))]
    public interface IFaultServices : IServiceStatusSubscription
    {
        [OperationContract]
        Error GetFaultList(out string[] channels,
            out double[] values);

        [OperationContract]
        Error SetFaultValue(string channelName, double value);

        /// <summary>
        /// Two results come back: whether the channel is faulted and the value, so a caller can
        /// tell an unfaulted channel apart from one faulted at some value.
        /// </summary>
        [OperationContract]
        Error GetFaultValue(string channelName, out bool faulted, out double value);

        [OperationContract]
        Error ClearFault(string ChannelName);

        [OperationContract]
        Error ClearAllFaults();

        [OperationContract]
        Error SetMultipleFaults(string[] channelNames, double[] faultValues);

        [OperationContract]
        Error ClearMultipleFaults(string[] channelNames);
    }

    /// <summary>
    /// Error sets travel as JSON strings, so the contract sees them only as text. The resulting
    /// channel names and values come back as two separate arrays.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IServiceStatusCallback))]
    public interface IErrorProvidingServices : IServiceStatusSubscription
    {
        [OperationContract]
        Error GetChannelNamesAndValuesFromErrors(
            string[] errorSetJSONs,
            out string[] channelNames,
            out double[] channelValues);

        [OperationContract]
        Error LoadErrorProviders(string[] directoriesToLoadFrom,
            bool loadFromDefaultLocation,
            bool keepExistingErrorProviders);
    }

    /// <summary>
    /// Open yields the int project_id that every other operation takes, except GetActiveProjects,
    /// which lists projects as strings instead.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IServiceStatusCallback))]
    public interface IProjectServices : IServiceStatusSubscription
    {
        [OperationContract]
        Error Open(string project_path, String username,
                   String password,
                   out int project_id);

        [OperationContract]
        Error Close(int project_id);

        [OperationContract]
        Error SetVisibility(int project_id, bool visible);

        [OperationContract]
        Error GetVisibility(int project_id, out bool visible);

        [OperationContract]
        Error Run(int project_id, bool show_progress);

        [OperationContract]
        Error Deploy(int project_id, bool show_progress, bool do_not_start_models);

        [OperationContract]
        Error Undeploy(int project_id);

        [OperationContract]
        Error Connect(int project_id, bool show_progress);

        [OperationContract]
        Error Disconnect(int project_id);

        [OperationContract]
        Error OpenWorkspace(int project_id);

        [OperationContract]
        Error CloseWorkspace(int project_id);

        [OperationContract]
        Error OpenTool(int project_id, string tool_path);

        /// <summary>
        /// This and the next overload differ only in string versus byte array data and response, so
        /// each carries an explicit wire name. The spaces and parentheses are part of those names
        /// and must stay exactly as written for existing clients.
        /// </summary>
        [OperationContract(Name="SendToolMessage (String)")]
        Error SendToolMessage(int project_id,
            string tool_path,
            string command,
            string data,
            uint timeout,
            out string response);

        [OperationContract(Name = "SendToolMessage (Byte Array)")]
        Error SendToolMessage(int project_id,
            string tool_path,
            string command,
            byte[] data,
            uint timeout,
            out byte[] response);

        [OperationContract]
        Error Quit(int project_id);

        [OperationContract]
        Error GetActiveProjects(out string[] active_projects);

        [OperationContract]
        Error ConnectUIManager(int project_id);
    }

    /// <summary>
    /// This follows the same two-overload pattern as SendToolMessage, addressed by a device path
    /// instead of a project id, and its wire names likewise have to stay exactly as written.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IServiceStatusCallback))]
    public interface ICustomDeviceServices : IServiceStatusSubscription
    {
        [OperationContract(Name = "SendMessage(byte[])")]
        Error SendMessage(string device_path,
            string command,
            byte[] data,
            uint timeout,
            out byte[] response);

        [OperationContract(Name = "SendMessage(string)")]
        Error SendMessage(string device_path,
            string command,
            string data,
            uint timeout,
            out string response);
    }

    /// <summary>
    /// Unlike the other contracts, these operations return Int32, IntPtr, bool or nothing rather
    /// than Error. Their results come back as those return values and out parameters, and no Error
    /// object is involved.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
SessionMode = SessionMode.Allowed,
CallbackContract = typeof(IServiceStatusCallback))]
    public interface IMdlWrapServices : IServiceStatusSubscription
    {
        [OperationContract]
        IntPtr LoadMDLWrapDLL();

        [OperationContract]
        Boolean UnloadMDLWrapDLL(IntPtr libModule);

        [OperationContract]
        Int32 InitializeLibrary(string libPath);

        [OperationContract]
        void FinalizeLibrary(Int32 library);

        /// <summary>
        /// A single call returns the timestep together with the inport, outport and task counts as
        /// out parameters, beside the Int32 result.
        /// </summary>
        [OperationContract]
        Int32 InitializeModel(Int32 library, double finalTime, out double timestep, out Int32 numInports, out Int32 numOutports, out Int32 numTasks);

        [OperationContract]
        void FinalizeModel(Int32 library);

        [OperationContract]
        Int32 GetExtIOSpec(
            Int32 library,
            Int32    index,
            out Int32    idx,
            out string name,
            out Int32    tid,
            out Int32    type,
            out Int32[]  dims);

        /// <summary>
        /// sigIdx is a ref parameter. WCF sends its value in the request and carries the value the
        /// service leaves in it back in the reply, so the caller's variable can change after the
        /// call. GetParamSpec handles paramIdx the same way.
        /// </summary>
        [OperationContract]
        Int32 GetSignalSpec(
            Int32 library,
            ref Int32                          sigIdx,
            out string                       id,
            out string                       blkname,
            out Int32                          portnum,
            out string                       signalName,
            out Int32                          datatype,
            out Int32[]                        dims);

        [OperationContract]
        Int32 GetParamSpec(
            Int32 library,
            ref Int32                          paramIdx,
            out string                       id,
            out string                       paramname,
            out Int32                          datatype,
            out Int32[]                        dims);

        [OperationContract]
        Int32 GetParameterIndices(Int32 library, Int32 maxNumOfIndicesToRetrieve, out Int32[] indices);

        [OperationContract]
        Int32 GetParameter(Int32 library, Int32 index, Int32 subindex, out double value);

        [OperationContract]
        Int32 GetParameterValue(Int32 library, Int32 index, int[] dimensions, out double[] valueArray);

        [OperationContract]
        Int32 GetModelBitness(Int32 library, out Int32 bitness);

        [OperationContract]
        void ShutDown();

        /// <summary>
        /// Dimensions and values come back as jagged arrays, so each parameter gets its own inner
        /// array of whatever length it needs. maxNumOfParameters is the only size input the caller
        /// gives.
        /// </summary>
        [OperationContract]
        Int32 GetParameters(Int32 library, Int32 maxNumOfParameters, out Int32[] paramIndices, out string[] ids, out string[] names,
                            out Int32[] dataTypes, out int[][] dims, out double[][] values);
    }


    /// <summary>
    /// Both operations are one-way, so a subscriber gets no acknowledgement and no error from
    /// subscribing or unsubscribing. Nearly every service contract inherits this pair.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
SessionMode = SessionMode.Allowed,
CallbackContract = typeof(IServiceStatusCallback))]
    public interface IServiceStatusSubscription
    {
        [OperationContract(IsOneWay = true)]
        void SubscribeServiceClosingEvt();

        [OperationContract(IsOneWay = true)]
        void UnsubscribeServiceClosingEvt();
    }

    /// <summary>
    /// Callback interfaces carry no ServiceContract attribute. WCF picks them up through the
    /// CallbackContract of a service contract, and their OperationContract attributes mark which
    /// members the service may invoke.
    /// </summary>
    public interface IDataServiceStatusCallback : IServiceStatusCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnSystemStateChange(byte newState);
    }

    /// <summary>
    /// A client of IDataServices2 implements this whole chain. That means OnSystemStateChange and
    /// the base closing and keep-alive callbacks as well as the three members here.
    /// </summary>
    public interface IDataServiceStatusCallback2 : IDataServiceStatusCallback, IServiceStatusCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnGatewayStatusNotification(string status);

        [OperationContract(IsOneWay = true)]
        void OnGatewayErrorNotification(Error error);

        [OperationContract(IsOneWay = true)]
        void OnTargetStateChange(string target, byte state);
    }

    /// <summary>
    /// Every member is one-way, so the service does not wait for the client to process a
    /// notification. This is why OnSignalValuesReceived reports problems through an Error parameter
    /// instead of a return value.
    /// </summary>
    public interface IModelServiceStatusCallback : IServiceStatusCallback
    {
        [OperationContract(IsOneWay = true)]
        void NotifyParameterChange(string target, string parameter, DataArray value);

        [OperationContract(IsOneWay = true)]
        void NotifyMultipleParameterChanges(string target, string[] parameters, DataArray[] values);

        [OperationContract(IsOneWay = true)]
        void OnSignalValuesReceived(string target, string model, int[] indexes, double[] values, Error signalWatchError);
    }

    /// <summary>
    /// OnSequenceComplete reports a failure as an int code and a source string, not as the Error
    /// type used elsewhere, and both completion and state-change calls carry an aborted flag.
    /// </summary>
    public interface IStimulusProfileSessionServiceStatusCallback : IServiceStatusCallback
    {
        /**
        * Called as the notification of a sequence state change.
        */
        [OperationContract(IsOneWay = true)]
        void OnSequenceStateChange(String session_id, String sequence_name, byte state, bool aborted);

        /**
        * Called as the notification of a sequence return at completion.
        */
        [OperationContract(IsOneWay = true)]
        void OnSequenceComplete(String session_id, String sequence_name, DataValue return_value, bool aborted, int error_code, String error_source);

        /**
        * Called as the notification of undeployment of a session.
        */
        [OperationContract(IsOneWay = true)]
        void OnSessionUndeploy(String session_id);
    }

    /// <summary>
    /// Every callback interface in this document derives from this one, so each duplex client must
    /// implement OnServiceClosing and MaintainServiceConnection. Both are one-way.
    /// </summary>
    public interface IServiceStatusCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnServiceClosing();

        [OperationContract(IsOneWay = true)]
        void MaintainServiceConnection();
    }

}

namespace NationalInstruments.VeriStand.Contracts.Logging
{
    /// <summary>
    /// Sessions are identified by name strings. The logging specification travels as an opaque byte
    /// array, so WCF does not serialize its structure, and the same bytes can be read back with
    /// GetDataLoggingSessionSpecification.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IDataLoggingServiceStatusCallback))]
    public interface IDataLoggingServices : IServiceStatusSubscription
    {
        [OperationContract]
        Error StartDataLoggingSession(string sessionName, Byte[] dataLoggingSpecification);

        /// <summary>
        /// Stopping returns the log file paths. The clearSession flag folds in what
        /// ClearDataLoggingSession does as a separate call.
        /// </summary>
        [OperationContract]
        Error StopDataLoggingSession(string sessionName, bool clearSession, out string[] logFilePaths);

        [OperationContract]
        Error GetAllDataLoggingSessionsNames(out string[] sessionNames);

        /// <summary>
        /// Three results come back together: the current log path, its size as a long, and its
        /// start time as a DateTime.
        /// </summary>
        [OperationContract]
        Error GetCurrentLogFileInfo(string sessionName, out string logFilePath, out long size, out DateTime startTime);

        [OperationContract]
        Error GetDataLoggingSessionState(string sessionName, out int state);

        [OperationContract]
        Error GetAllCompleteLogFiles(string sessionName, out string[] logFilePaths);

        [OperationContract]
        Error GetDataLoggingSessionSpecification(string sessionName, out Byte[] dataLoggingSpecification);

        [OperationContract]
        Error GetLastError(string sessionName, out Error lastError);

        [OperationContract]
        Error ClearDataLoggingSession(string sessionName);

        [OperationContract]
        Error GetLogFilePath(string sessionName, string logFileName, out string logFilePath);
    }

    /// <summary>
    /// Session state arrives here as an int, the same type that GetDataLoggingSessionState returns,
    /// so values from both can be compared directly.
    /// </summary>
    public interface IDataLoggingServiceStatusCallback : IServiceStatusCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnLogFileClosed(string sessionName, string logFilePath);

        [OperationContract(IsOneWay = true)]
        void OnLogFileOpened(string sessionName, string logFilePath);

        [OperationContract(IsOneWay = true)]
        void OnDataLoggingSessionStateChange(string sessionName, int state);

        [OperationContract(IsOneWay = true)]
        void OnDataLoggingSessionStart(string sessionName);

        [OperationContract(IsOneWay = true)]
        void OnDataLoggingSessionStop(string sessionName, String[] filePaths);

        [OperationContract(IsOneWay = true)]
        void OnDataLoggingError(string sessionName, Error error);

        [OperationContract(IsOneWay = true)]
        void OnNewLogFilesComplete(string[] paths, string source, string target);
    }
}

namespace NationalInstruments.VeriStand.Contracts.WaveformStreaming
{
    /// <summary>
    /// Each operation takes waveform stream specifications as one opaque byte array. The same
    /// Byte[] type is the first parameter of both data notifications on the callback.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IWaveformStreamingServiceStatusCallback))]
    public interface IWaveformStreamingServices : IServiceStatusSubscription
    {
        [OperationContract]
        Error StartWaveformStreams(byte[] waveformStreamSpecifications);

        [OperationContract]
        Error StopWaveformStreams(byte[] waveformStreamSpecifications);
        
        [OperationContract]
        Error CheckDBLStreamSpecs(byte[] waveformStreamSpecifications);
        
        [OperationContract]
        Error CheckCDBStreamSpecs(byte[] waveformStreamSpecifications);

        [OperationContract]
        Error RegisterForWaveformData(byte[] waveformStreamSpecifications);

        [OperationContract]
        Error UnregisterForWaveformData(byte[] waveformStreamSpecifications);

        [OperationContract]
        Error GetWaveformDtValues(string[] waveformPaths, out double[] dtValues);
    }

    public interface IWaveformStreamingServiceStatusCallback : IServiceStatusCallback
    {
        /// <summary>
        /// The timestamp is split into signed whole seconds and an unsigned fraction. It is
        /// followed by dt, a sample offset and the real-valued samples.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NotifyDBLWaveformData(Byte[] waveformStreamSpecification, Int64 secondsSinceEpoch, UInt64 fractionsOfASecond, Double dt, UInt64 sampleOffset, Double[] data);

        /// <summary>
        /// Complex samples arrive as separate real and imaginary arrays, and nothing in the
        /// signature requires the two to be the same length.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NotifyCDBWaveformData(Byte[] waveformStreamSpecification, Int64 secondsSinceEpoch, UInt64 fractionsOfASecond, Double dt, UInt64 sampleOffset, Double[] realData, Double[] imaginaryData);
    }
}
