/*
 * Categories for log entries, grouped by numeric ranges: core layers below 100, Custom at 100, WPF
 * from 200, Profile at 300, threading from 500, and Info at 1000.
 */
namespace BraviRo
{
    public enum LogModelTypes
    {
        Default = 0,
        Info = 1000,

        Communication = 1,
        Notification = 2,
        ViewModel = 3,
        Model = 4,
        Service = 5,
        Custom = 100,

        WPF = 200,
        WPFCommand = 201,
        WPFStates = 202,
        WPFBehavior = 202,

        Profile = 300,

        Thread = 500,      
        ThreadTask = 501       
    }
}
