/*
 * Shop panel for one item. ChangeItem opens it with SendMessage to BuyItemInfo, passing the item's
 * sprite name. The quantity runs from 1 to 99, and the cost is the quantity times the price from
 * returnPrice. Buying deducts User_Money and adds the quantity to ChangeItem's ItemNum and its
 * stored label.
 */
using UnityEngine;

public class ServivalBuyItem : MonoBehaviour
{
    public GameObject closeButton;
    public GameObject addButton;
    public GameObject minusButton;

    public UISprite buyItemSp;
    public UILabel buyNum;
    private int expenseTotal;
    public UILabel buyExpense;
    private int num = 0;
    private string typeItem;

    public GameObject buyBn;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(closeButton).onClick = closeThis;
        UIEventListener.Get(addButton).onClick = addRoMinusNum;
        UIEventListener.Get(minusButton).onClick = addRoMinusNum;
        UIEventListener.Get(buyBn).onClick = buyItem;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void closeThis(GameObject go)
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// The sprite name must parse as an integer, and each opening resets the quantity to 1.
    /// </summary>
    void BuyItemInfo(object ob)
    {
        typeItem = (string)ob;
        buyItemSp.spriteName = typeItem;
        num = 1;
        buyNum .text= num + "";
        expenseTotal = num * returnPrice(int.Parse(typeItem));
        buyExpense.text = "花费" + expenseTotal + "钞票";
    }
    int returnPrice(int type)
    {
        // Types not listed return 0, so their cost is 0; type 2 at quantity 3, for example, costs
        // 5100.
        int j=0;
        switch (type)
        {
            case 1:
                j = 1600;
                break;
            case 2:
                j= 1700;
                break;
            case 3:
                j = 1800;
                break;
            case 5:
                j = 1900;
                break;
            case 6:
                j = 2200;
                break;
            case 11:
                j = 2300;
                break;
            case 12:
                j = 2400;
                break;
            case 13:
                j = 2500;
                break;
            case 14:
                j = 2600;
                break;
        }
        return j;
    }
    void addRoMinusNum(GameObject go)
    {
        // Both buttons share this handler and are told apart by name.
        if (go.name.Contains("Add"))
        {
            if (num<99)
            {
                num += 1;
                buyNum.text = num + "";
                expenseTotal = num*returnPrice(int.Parse(typeItem));
                buyExpense.text = "花费" + expenseTotal + "钞票";
            }
        }
        else if (go.name.Contains("Minus"))
        {
            if (num > 1)
            {
                num -= 1;
                buyNum.text = num + "";
                expenseTotal = num * returnPrice(int.Parse(typeItem));
                buyExpense.text = "花费" + expenseTotal + "钞票";
            }
        }
    }
    void buyItem(GameObject go)
    {
        //扣除花费的钞票数量
        if (expenseTotal <= Main.Instance.Main_Gamedata.gameData.User_Money)
        {
            Main.Instance.Main_Gamedata.gameData.User_Money -= expenseTotal;
            print(Main.Instance.Main_Gamedata.gameData.User_Money);
            addItemNum();
        }
        else
        {
            ExitGame.Instance.BuyCoinEffect("钞票不足！");//钞票不足的提示
        }

    }
    void addItemNum()
    {
        // Adds to the count of the left item last clicked in ChangeItem, so LeftItemOnClick must
        // have run first to set itemNumLabel.
        ChangeItem._instance.ItemNum += num;
        print(ChangeItem._instance.ItemNum);
        print(num);
        ChangeItem._instance.itemNumLabel.text = "" + ChangeItem._instance.ItemNum;
        ExitGame.Instance.BuyCoinEffect("购买成功！");
    }
}
