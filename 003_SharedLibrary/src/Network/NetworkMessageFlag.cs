namespace SharedLibrary.Network
{
    /// <summary>
    /// Type of a network message, sent as a three-digit number in "[MSG(nnn)...MSG]".
    /// Flags that name the same message as the older designer's protocol keep its number
    /// (given in the comments), so both talk to the same players.
    /// </summary>
    public enum NetworkMessageFlag : int
    {
        // Status: player registration (TCP), server info, and the multicast alive message.
        Register = 401,
        SERVERINFO = 401,
        Alive = 401,
        FLAG_MULTICAST_ALIVE = 401,
        // ProjectTransferStart: the player is ready for the project files.
        StartFileTransfer = 402,
        // TransferEnd
        SendFile = 403,
        // FileTransferStart: request of one file, body = file name.
        RequestFile = 404,
        // ProjectFilelist: name, size, MD5 per file.
        CARD_COMMAND_PROJECT_INFO = 406,
        // ControlProjectRun / ControlProjectEnd
        CARD_COMMAND_RUNPROJECT = 407,
        CARD_COMMAND_ENDPROJECT = 408,
        // Quit: the other side closes the connection.
        HostDisconnect = 409,
        Error = 409,
        // UnlockKey
        cSaveKey = 412,
        // Invitation: device name, server port, server IP.
        NetworkServerInit = 414,
        // NetworkScan: every host answers with its alive message.
        AliveRequest = 415,
        // UpdateStart
        CARD_COMMAND_UPDATE = 416,
        // DeleteProject
        CARD_COMMAND_DELETE_PROJECT = 417,
        // Time
        FLAG_MULTICAST_TIME = 418,
        // RequestInvitation: server name, device name.
        DeviceConnectInit = 419,
        // RequestDeviceFileList / DeviceFileList
        cRequestDeviceFileList = 420,
        FileData = 421,
        // SetStartupProject
        cSaveStartupProject = 424,
        // UnlockKeyJukebox
        cSaveKeyJukebox = 425,
        // Messages the older protocol does not have.
        CARD_COMMAND_DOWNLOAD_PROJECT = 426,
        CARD_COMMAND_END_DOWNLOAD = 427,
        cRequestProjectList = 428,
        CPUData = 429,
        RequestCPUData = 430,
        RequestFilesData = 431,
        NotRegistered = 432,
        Inserted = 433
    }
}
