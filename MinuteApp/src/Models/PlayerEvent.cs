/*
 * Player event data: type, current and total time as doubles, an error object holding an integer
 * code, and an ErrorCodes value.
 */
using System;
namespace MinuteApp.Models
{
    public class PlayerEvent
    {
        public string Type { get; set; }
        public double CurrentTime { get; set; }
        public double Duration { get; set; }
        public ErrorObject Error { get; set; }
        public ErrorCodes ErrorCode { get; set; }
    }

    public class ErrorObject
    {
        public int Code { get; set; }
    }

}
