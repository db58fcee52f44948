// Stand-in for the Android native plug-in (analytics, Google+ button, Play billing client, Play
// Games services, status bar): nothing reaches a device or a server, each call prints what it
// would do, and billing never takes a payment.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Models
{
    /// <summary>Outcome of a plug-in operation.</summary>
    public class Result
    {
        public Result(bool isSuccess, string message)
        {
            IsSuccess = isSuccess;
            Message = message;
        }

        public bool IsSuccess { get; private set; }

        public string Message { get; private set; }
    }
}

// ---------------------------------------------------------------- Analytics

public class AndroidGoogleAnalytics
{
    public static AndroidGoogleAnalytics instance { get; } = new AndroidGoogleAnalytics();

    string trackerId;

    public void StartTracking()
    {
        Debug.Log("[GoogleAnalytics] start tracking");
    }

    public void SetTrackerID(string trackerId)
    {
        this.trackerId = trackerId;
        Debug.Log("[GoogleAnalytics] tracker id: " + trackerId);
    }

    public void SendView(string screen)
    {
        Debug.Log("[GoogleAnalytics] send view \"" + screen + "\" (tracker " + trackerId + ")");
    }
}

// ---------------------------------------------------------------- Plus button

public enum AN_PlusBtnSize
{
    SIZE_SMALL,
    SIZE_MEDIUM,
    SIZE_TALL,
    SIZE_STANDARD
}

public enum AN_PlusBtnAnnotation
{
    ANNOTATION_NONE,
    ANNOTATION_BUBBLE,
    ANNOTATION_INLINE
}

public class AN_PlusButton
{
    /// <summary>The most recently created button, so a host can reach one a script keeps private.</summary>
    public static AN_PlusButton Last { get; private set; }

    readonly string url;
    readonly AN_PlusBtnSize size;
    readonly AN_PlusBtnAnnotation annotation;
    TextAnchor gravity = TextAnchor.UpperLeft;

    public event Action ButtonClicked;

    public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
    {
        this.url = url;
        this.size = size;
        this.annotation = annotation;
        Last = this;
    }

    public bool IsShown { get; private set; }

    public void SetGravity(TextAnchor gravity)
    {
        this.gravity = gravity;
    }

    public void Show()
    {
        IsShown = true;
        Debug.Log("[PlusButton] show " + url + " (" + size + ", " + annotation + ", " + gravity + ")");
    }

    public void Hide()
    {
        IsShown = false;
        Debug.Log("[PlusButton] hide " + url);
    }

    /// <summary>Host hook: the player pressed the button.</summary>
    public void Click()
    {
        ButtonClicked?.Invoke();
    }
}

// ---------------------------------------------------------------- Billing

public class AndroidNativeSettings
{
    public static AndroidNativeSettings Instance { get; } = new AndroidNativeSettings();

    public string base64EncodedPublicKey;
}

public class GoogleProductTemplate
{
    public string SKU { get; set; }
    public string Title { get; set; }
    public string OriginalJson { get; set; }
}

public class GooglePurchaseTemplate
{
    public string SKU { get; set; }
}

public class BillingResult : SA.Common.Models.Result
{
    public BillingResult(int response, string message, GooglePurchaseTemplate purchase)
        : base(response == 0, message)
    {
        Response = response;
        Purchase = purchase;
    }

    /// <summary>Billing response code: 0 is OK, 1 is user cancelled.</summary>
    public int Response { get; private set; }

    public GooglePurchaseTemplate Purchase { get; private set; }
}

public class AndroidInventory
{
    public List<GoogleProductTemplate> Products { get; } = new List<GoogleProductTemplate>();
}

public class AndroidInAppPurchaseManager
{
    const int RESPONSE_OK = 0;
    const int RESPONSE_USER_CANCELED = 1;

    public static AndroidInAppPurchaseManager Client { get; } = new AndroidInAppPurchaseManager();

    public static event Action<BillingResult> ActionProductPurchased;
#pragma warning disable CS0067 // never raised: nothing here consumes a product
    public static event Action<BillingResult> ActionProductConsumed;
#pragma warning restore CS0067
    public static event Action<BillingResult> ActionBillingSetupFinished;

    public AndroidInventory Inventory { get; } = new AndroidInventory();

    /// <summary>
    /// Test hook only: when true, Purchase reports a successful payment. Defaults to false;
    /// nothing in the game, the example or any start setting may set it - only a test, by its own call.
    /// </summary>
    public bool PaysForTests { get; set; }

    /// <summary>Adds a product with this SKU unless one with the same SKU is already listed.</summary>
    public void AddProduct(string sku)
    {
        GoogleProductTemplate product = new GoogleProductTemplate();
        product.SKU = sku;
        AddProduct(product);
    }

    /// <summary>Adds the product unless one with the same SKU is already listed.</summary>
    public void AddProduct(GoogleProductTemplate product)
    {
        if (product == null || Inventory.Products.Exists(p => p.SKU == product.SKU))
        {
            return;
        }
        Inventory.Products.Add(product);
    }

    public void Connect()
    {
        Debug.Log("[Billing] connect");
        ActionBillingSetupFinished?.Invoke(new BillingResult(RESPONSE_OK, "Billing service connected", null));
    }

    public void Purchase(string sku)
    {
        GooglePurchaseTemplate purchase = new GooglePurchaseTemplate();
        purchase.SKU = sku;
        BillingResult result;
        if (PaysForTests)
        {
            Debug.Log("[Billing] purchase " + sku + ": paid (test)");
            result = new BillingResult(RESPONSE_OK, "Purchase completed (test)", purchase);
        }
        else
        {
            Debug.Log("[Billing] purchase " + sku + ": not paid");
            result = new BillingResult(RESPONSE_USER_CANCELED, "User cancelled the purchase; no payment taken", purchase);
        }
        ActionProductPurchased?.Invoke(result);
    }
}

// ---------------------------------------------------------------- Play services

public enum GPConnectionState
{
    STATE_UNCONFIGURED,
    STATE_CONNECTED,
    STATE_DISCONNECTED,
    STATE_CONNECTING
}

public class GooglePlayConnection
{
    public static GooglePlayConnection Instance { get; } = new GooglePlayConnection();

    public static GPConnectionState State { get; private set; } = GPConnectionState.STATE_UNCONFIGURED;

    public static event Action ActionPlayerConnected;

    public GooglePlayConnection()
    {
    }

    public void Connect()
    {
        State = GPConnectionState.STATE_CONNECTED;
        Debug.Log("[PlayServices] connected");
        ActionPlayerConnected?.Invoke();
    }

    public void Disconnect()
    {
        State = GPConnectionState.STATE_DISCONNECTED;
        Debug.Log("[PlayServices] disconnected");
    }
}

public class GooglePlayManager
{
    public static GooglePlayManager Instance { get; } = new GooglePlayManager();

    /// <summary>Same object as Instance (the game uses both spellings).</summary>
    public static GooglePlayManager instance
    {
        get { return Instance; }
    }

    readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

    public void LoadLeaderBoards()
    {
        Debug.Log("[PlayServices] load leaderboards");
    }

    static bool Connected(string call)
    {
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            return true;
        }
        Debug.Log("[PlayServices] " + call + ": not connected");
        return false;
    }

    /// <summary>Keeps the score if it beats the board's best, while connected; a null id is ignored.</summary>
    public void SubmitScore(string leaderboardId, long score)
    {
        if (!Connected("submit score " + score))
        {
            return;
        }
        if (leaderboardId == null)
        {
            Debug.Log("[PlayServices] submit score " + score + " ignored: no leaderboard id");
            return;
        }
        long best;
        if (!bestScores.TryGetValue(leaderboardId, out best) || score > best)
        {
            bestScores[leaderboardId] = score;
        }
        Debug.Log("[PlayServices] submit score " + score + " to " + leaderboardId);
    }

    public void ShowLeaderBoardById(string id)
    {
        if (!Connected("show leaderboard " + id))
        {
            return;
        }
        Debug.Log("[PlayServices] show leaderboard " + id + ", best score " + GetBestScore(id));
    }

    /// <summary>Best score submitted to the board, or 0 when none.</summary>
    public long GetBestScore(string id)
    {
        long best;
        if (id != null && bestScores.TryGetValue(id, out best))
        {
            return best;
        }
        return 0;
    }
}

public static class SA_StatusBar
{
    static string current;

    public static string text
    {
        get { return current; }
        set
        {
            current = value;
            Debug.Log("[StatusBar] " + value);
        }
    }
}
