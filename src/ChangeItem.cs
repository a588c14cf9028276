/*
 * Manages an item loadout: left slots show owned counts, and right slots hold the picked items.
 * Clicking a left item with stock fills the first empty right slot and lowers its count; with no
 * stock it opens the buy panel instead. Clicking a filled right slot fades it out and adds one
 * back to the matching left count. A right slot is empty or filled according to its icon sprite's
 * alpha (0 or 1), and changeBoxItem and readItemToRightItem copy the slots to and from
 * Item.Instance.Item_Box by index.
 */
using UnityEngine;
using System.Collections.Generic;


public class ChangeItem : MonoBehaviour
{
    /// <summary>
    /// Set in Start; ServivalBuyItem reaches ItemNum and itemNumLabel through it.
    /// </summary>
    public static ChangeItem _instance;//实例化

    public GameObject BuyItemPanel;
    public List<GameObject> rightItem=new List<GameObject>();
    public List<GameObject> leftItem=new List<GameObject>();
    public List<UILabel> itemLabel =new List<UILabel>();//存储ligthItem上带的物品个数
    

    public UISprite BuyItemSp;
    public UILabel itemNumLabel;
    public int ItemNum;//每次点击物品数量
    private string itemName;

    public int putBackItemNum;//点击物品退回时的物品数量
    private string putBackName;

    private int itemSpriteName;
    // Use this for initialization
    void Start()
    {
        _instance = this;

        for (int i = 0; i < rightItem.Count; i++)
        {
            UIEventListener.Get(rightItem[i]).onClick=RightItemOnClick;
        }
        for (int i = 0; i < leftItem.Count; i++)
        {
            UIEventListener.Get(leftItem[i]).onClick = LeftItemOnClick;
        }

        // Labels are filled from the saved bag counts, but from label index 4 on, the bag index is
        // shifted by one, so label 4 shows User_Bag_Box_Num[5] and bag entry 4 is not shown.
        for (int i = 0; i < itemLabel.Count; i++)
        {
            if (i >= 4)
            {
                itemLabel[i].text = "" + Logo.Instance.Logo_GameData.gameData.User_Bag_Box_Num[i + 1];
            }
            else
            {
                itemLabel[i].text = "" + Logo.Instance.Logo_GameData.gameData.User_Bag_Box_Num[i];
            }
        }
    }
    //点击右侧物品栏
    void RightItemOnClick(GameObject go)
    {
        // Only a fully filled slot (icon alpha exactly 1) reacts, so a slot still fading in or out
        // ignores the click.
        if (go.tag == "RightItem" && go.transform.GetChild(0).GetComponent<UISprite>().alpha == 1)
        {
            //反向播放
            itemPlayReverseShow(go);
            //退回背包
            itemPutBack(go);
        }
        
    }
    //点击左侧物品栏
    void LeftItemOnClick(GameObject go)
    {
        if (go.tag == "LeftItem")
        {
            //获得选中项物品名字以及物品个数以更改数字显示
            ItemNum = int.Parse(go.transform.GetChild(2).GetComponent<UILabel>().text);
            itemName = go.transform.GetChild(0).GetComponent<UISprite>().spriteName;
            // Kept so that ServivalBuyItem.addItemNum can write the new count after a purchase;
            // the buy panel works on this last-clicked item.
            itemNumLabel = go.transform.GetChild(2).GetComponent<UILabel>();
            //跳出商城界面
            if (ItemNum<=0)
            {
                BuyItemPanel.gameObject.SetActive(true);
                BuyItemPanel.transform.SendMessage("BuyItemInfo", itemName);
            }
            else
            {
                // Takes the first right slot whose icon is fully hidden; if no slot is empty, the
                // count stays unchanged.
                for (int i = 0; i < rightItem.Count; i++)
                {
                    if (rightItem[i].transform.GetChild(0).GetComponent<UISprite>().alpha == 0)
                    {
                        rightItem[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = itemName;
                        //播放动画
                        itemPlayForwardShow(rightItem[i].gameObject);
                        //选择不同物品，播放后更改选择物品数量
                        ItemNum -= 1;
                        go.transform.GetChild(2).GetComponent<UILabel>().text = "" + ItemNum;
                        break;
                    }
                }
            }
            
        }
    }

    void itemPlayForwardShow(GameObject go)
    {
        go.transform.GetChild(0).GetComponent<TweenAlpha>().PlayForward();
        go.transform.GetChild(0).GetComponent<TweenScale>().PlayForward();
    }
    void itemPlayReverseShow(GameObject go)
    {
        go.transform.GetChild(0).GetComponent<TweenAlpha>().PlayReverse();
        go.transform.GetChild(0).GetComponent<TweenScale>().PlayReverse();
    }
    void itemPutBack(GameObject go)
    {
        putBackName= go.transform.GetChild(0).GetComponent<UISprite>().spriteName;
        for (int i = 0; i < leftItem.Count; i++)
        {
            // Matches by sprite name, so the first left item with the same name gets the item
            // back; with no match nothing changes and nothing is saved.
            if (putBackName == leftItem[i].transform.GetChild(0).GetComponent<UISprite>().spriteName)
            {
                putBackItemNum = int.Parse(leftItem[i].transform.GetChild(2).GetComponent<UILabel>().text);
                putBackItemNum += 1;
                leftItem[i].transform.GetChild(2).GetComponent<UILabel>().text = "" + putBackItemNum;
                Logo.Instance.Logo_GameData.Save();
                break;
            }
        }
    }

    public void changeBoxItem()
    {
        for (int i = 0; i < rightItem.Count; i++)
        {
            if (rightItem[i].transform.GetChild(0).GetComponent<UISprite>().alpha==1)
            {
                // Sprite names must be integer strings because they are parsed into the item id
                // stored for slot i; for example, sprite "12" stores 12.
                itemSpriteName = int.Parse(rightItem[i].transform.GetChild(0).GetComponent<UISprite>().spriteName);
                Item.Instance.ChangeItem(itemSpriteName,i);
            }
            else
            {
                Item.Instance.ChangeItem(0, i);//跳出游戏时，未放置物品的框赋值为0
            }
        }
    }
    public void readItemToRightItem()
    {
        for (int i = 0; i < rightItem.Count; i++)
        {
            // Filled slots replay the fade-in so that alpha ends at 1 and clicks work again; empty
            // ones are reset and hidden at alpha 0.
            if (Item.Instance.Item_Box[i] != 0)
            {
                rightItem[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = Item.Instance.Item_Box[i] + "";
                itemPlayForwardShow(rightItem[i]);
            }
            else if (Item.Instance.Item_Box[i] == 0)
            {
                rightItem[i].transform.GetChild(0).GetComponent<TweenAlpha>().ResetToBeginning();
                rightItem[i].transform.GetChild(0).GetComponent<TweenScale>().ResetToBeginning();
                rightItem[i].transform.GetChild(0).GetComponent<UISprite>().alpha = 0;
            }
        }
        
    }
}
