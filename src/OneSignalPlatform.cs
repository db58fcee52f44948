using System.Collections.Generic;

/// <summary>
/// Contract each platform binding of OneSignal implements. Every member returns void, so results
/// such as tags from GetTags or ids from IdsAvailable cannot come back through a return value and
/// must arrive asynchronously. Tag keys and values are plain strings. PostNotification takes
/// loosely typed data whose nested dictionaries and lists must match the shapes documented on it.
/// </summary>
public interface OneSignalPlatform {
    /// <summary>
    /// Sets the log levels.
    /// </summary>
    /// <param name="logLevel">Controls what level debug messages are written to the
    /// debug log, a level of <c>NONE</c> turns off logging.</param>
    /// <param name="visualLevel">Which level or above to raise a visual in-app alert,
    /// ERROR is recommended for live production apps.</param>
    void SetLogLevel(OneSignal.LOG_LEVEL logLevel, OneSignal.LOG_LEVEL visualLevel);

    /// <summary>
    /// Raises the iOS native permissions prompt for push notifications.
    /// </summary>
    void RegisterForPushNotifications();

    /// <summary>
    /// Sends one single key-value pair device tag to the server.
    /// </summary>
    /// <param name="tagName">The key of a single key-value pair.</param>
    /// <param name="tagValue">The value of a single key-value pair.</param>
    void SendTag(string tagName, string tagValue);

    /// <summary>
    /// Sends multiple device tags to the server. Any tags that currently exist on the active 
    /// device that are not in the <c>Dictionary</c> will remain.
    /// </summary>
    /// <param name="tags">The dictionary of tag key-value pairs.</param>
    void SendTags(IDictionary<string, string> tags);

    /// <summary>
    /// Gets a response with all key-value pairs of the device's tags, in JSON format,
    /// registered with OneSignal. This method sends the request asynchronously. Do not rely on the next line
    /// of code to have the value that was set in the previous line.
    /// </summary>
    void GetTags();

    /// <summary>
    /// Removes a single device tag based on its key. An empty Tag will be sent if
    /// a tag does not exist. This method can be called multiple times
    /// without any issues, including repeatedly deleting the same tag.
    /// </summary>
    /// <param name="key">The key of the key-value pair to be removed.</param>
    void DeleteTag(string key);

    /// <summary>
    /// Removes multiple device tags based on their keys. Any non-existant tags
    /// in the array to be deleted will also be sent as an empty tag.
    /// </summary>
    /// <param name="keys">The list of keys to be removed.</param>
    void DeleteTags(IList<string> keys);

	/// <summary>
	/// Registers a callback to be fired when the device has been provisioned.
	/// If the device is already provisioned at the time of the call, the callback
	/// will be fired immediately. The callback will be called exactly once.
	/// </summary>
	void IdsAvailable();

    /// <summary>
    /// Enables or disables notifications for the device.
    /// </summary>
    /// <param name="enable"><c>true</c> for enable, <c>false</c> for disable</param>
    void SetSubscription(bool enable);

    /// <summary>
    /// Posts a notification from the device.
    /// </summary>
    /// <param name="data">
    /// contains keys like
    /// <list type="bullet">
    /// <item>
    /// <term><c>contents</c></term>
    /// <description>If <c>en</c> is not included, all device languages will receive these
    /// notification content values.</description>
    /// </item>
    /// <item>
    /// <term><c>include_player_ids</c></term>
    /// <description>List of users to send notification to, if empty, sends to all
    /// users.</description>
    /// </item>
    /// <item>
    /// <term><c>headings</c></term>
    /// <description>If <c>en</c> is not included, all device languages will receive these
    /// notification headings values.</description>
    /// </item>
    /// <item>
    /// <term><c>ios_attachments</c></term>
    /// <description>Example: <c>{"id1" : "https://domain.com/image.jpg"}</c></description>
    /// </item>
    /// <item>
    /// <term><c>android_background_layout</c></term>
    /// <description>Background image displayed when notification slides out with a default
    /// text color. Contains keys like
    /// <list type="bullet">
    /// <item>
    /// <term><c>image</c></term>
    /// <description>Example: <c>{"image" : "https://domain.com/image.jpg"}</c></description>
    /// </item>
    /// <item>
    /// <term><c>headings_color</c></term>
    /// <description>Example: <c>{"headings_color" : "#000000ff"}</c></description>
    /// </item>
    /// <item>
    /// <term><c>contents_color</c></term>
    /// <description>Example: <c>{"contents_color" : "#000000ff"}</c></description>
    /// </item>
    /// </list>
    /// </description>
    /// </item>
    /// </list>
    /// </param>
    void PostNotification(Dictionary<string, object> data);

    /// <summary>
    /// Sends a hashed email to OneSignal for better ad targeting.
    /// Email will be hashed on-device before being sent to OneSignal.
    /// </summary>
    /// <param name="email">Email of the user</param>
    void SyncHashedEmail(string email);

    /// <summary>
    /// Prompts the user for location permissions to allow geotagging from the OneSignal dashboard.
    /// </summary>
    void PromptLocation();
}
