/*
 * Carries one worker message as a flat object. Type names the kind of event, and the other
 * properties are set only for kinds that use them, otherwise staying null, zero or false.
 * Properties marked with JsonPropertyName map to snake_case names, and the rest follow the
 * serializer's naming.
 */
using System.Text.Json.Serialization;

namespace MultiTool.Desktop.Models;

public sealed class WorkerEvent
{
    /// <summary>
    /// This is an empty string, not null, when the input omits it.
    /// </summary>
    public string Type { get; set; } = string.Empty;
    public string Module { get; set; }
    public string State { get; set; }
    public string Message { get; set; }
    public string Version { get; set; }
    public string Expires { get; set; }
    [JsonPropertyName("session_id")]
    public string SessionId { get; set; }
    [JsonPropertyName("request_id")]
    public string RequestId { get; set; }
    public string Hwid { get; set; }
    [JsonPropertyName("allowed_games")]
    public List<string> AllowedGames { get; set; }
    [JsonPropertyName("license_type")]
    public string LicenseType { get; set; }
    [JsonPropertyName("key_hint")]
    public string KeyHint { get; set; }
    public string Item { get; set; }
    public long Quantity { get; set; }
    public long Spent { get; set; }
    public long Remaining { get; set; }
    public int Cycles { get; set; }
    public string Url { get; set; }
    public string Changelog { get; set; }
    public string Code { get; set; }
    public bool Mandatory { get; set; }
}
