namespace SharedLibrary.Devices
{
    // Serial read MODE
    enum SerialDriverReadMode
    {
	    ReadDriverHeader=0,
	    ReadDriverBody=1,
    }
}
