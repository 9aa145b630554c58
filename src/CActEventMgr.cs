/*
 * Queues game action events into a flat byte buffer for sending, and turns received byte buffers
 * back into typed events that are routed to players, enemies, bosses and ActMainCore. Each event
 * on the wire is the marshalled ActEventBase header followed directly by a payload. The payload's
 * byte length comes from s_act_event_size_tbl, indexed by the header's id, and both PushEvent and
 * ExecEvent rely on that table to find where one event ends and the next begins. Create must run
 * first to allocate the two buffers. After that, PushEvent appends to the send buffer during a
 * frame, and Exec pumps the network, flushes the send buffer and then drains and dispatches every
 * received batch. All state is static and shared, and each buffer is emptied once it has been sent
 * or parsed.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Has no instance state: every member is static, so the process has exactly one send buffer and
/// one receive buffer, and every caller shares them.
/// </summary>
public class CActEventMgr
{
    /// <summary>
    /// Count of bytes already written into m_event_buf. It is both the offset where PushEvent
    /// writes the next record and the length ExecSendEvent passes to SendData, so it must be reset
    /// together with the buffer contents.
    /// </summary>
    public	static ushort				m_event_buf_idx;			// 今どこまで溜まってるか
    /// <summary>
    /// Allocated by Create with ACT_EVENT_BUF_SIZE bytes. It holds header-then-payload records back
    /// to back with no padding or count prefix between them.
    /// </summary>
    public	static byte[]				m_event_buf;				// 送信バッファ
    /// <summary>
    /// Number of valid bytes in m_event_buf_recv. RecvData writes it through a ref argument,
    /// ExecEvent parses up to it, and ClearAllRecvEvent sets it back to 0 after each batch.
    /// </summary>
    public	static ushort				m_event_buf_recv_idx;		// 今どこまで溜まってるか
    /// <summary>
    /// Receive buffer of the same size as m_event_buf, filled by NetActMng.RecvData and read by
    /// ExecEvent.
    /// </summary>
    public	static byte[]				m_event_buf_recv;			// 受信バッファ

    /// <summary>
    /// High-water mark in bytes of m_event_buf_idx, sampled at each flush in ExecSendEvent. It only
    /// grows until Init resets it to 0.
    /// </summary>
    public	static int					m_event_buf_use_max;		// 使用量最大(いのちのみず)
    /// <summary>
    /// Largest number of RecvData batches handled in a single ExecRecvEvent call. It only grows
    /// until Init resets it.
    /// </summary>
    public  static int                  m_event_one_pop_max;        // 1回のまとめ受信の最高

    // ログバッファー(送信イベントログ)
    public	static int					m_send_event_buf_idx;		// 最後につついた場所
    public	static byte[]				m_send_event_buf;			// 送信イベントログバッファ

    public static bool ACT_EVENT_LOG = false;
    /// <summary>
    /// 10 * 1024 = 10240 bytes per buffer, which fits within a ushort so the ushort indices can
    /// address every byte. Create sizes both arrays from this value, while Init, the Clear methods
    /// and PushEvent bound their loops and checks by it rather than by the array length. It must
    /// therefore not change after Create, or those loops would run past or short of the real
    /// arrays.
    /// </summary>
    public static ushort ACT_EVENT_BUF_SIZE = (10 * 1024);
    /// <summary>
    /// Size of the header as Marshal lays it out in unmanaged memory, which is what StructureToPtr
    /// writes and PtrToStructure reads. It is the number of header bytes each event occupies in
    /// both buffers.
    /// </summary>
    public static ushort ACT_EVENT_BASE_SIZE = (ushort)Marshal.SizeOf(typeof(ActEventBase));
    //総サイズを調べるため、Intが4Bytesばかりの思考じゃなくて、4Bytesの整数は基本サイズなども「4」に指定
    public static int[] s_act_event_size_tbl =
    {
		(int)Marshal.SizeOf( typeof(ActEvent_NONE) ), // none
		(int)Marshal.SizeOf( typeof(ActEvent_SYNC_INIT) ),
		(int)Marshal.SizeOf( typeof(ActEvent_SYNC_INIT_ALL) ),
		(int)Marshal.SizeOf( typeof(ActEvent_SYNC_START) ),
		(int)Marshal.SizeOf( typeof(ActEvent_IDLE) ),
		(int)Marshal.SizeOf( typeof(ActEvent_MOVE) ),
		(int)Marshal.SizeOf( typeof(ActEvent_ATTACK) ),
		(int)Marshal.SizeOf( typeof(ActEvent_EN_AI) ),
		(int)Marshal.SizeOf( typeof(ActEvent_DAMAGE) ),
		(int)Marshal.SizeOf( typeof(ActEvent_DAMAGE_BOSS) ),
		(int)Marshal.SizeOf( typeof(ActEvent_DEAD) ),
		(int)Marshal.SizeOf( typeof(ActEvent_DEAD_WAIT) ),
		(int)Marshal.SizeOf( typeof(ActEvent_ALIVE) ),
		(int)Marshal.SizeOf( typeof(ActEvent_CHANGE_TGT) ),
		(int)Marshal.SizeOf( typeof(ActEvent_CHANGE_TGT_YOYAKU) ),
		(int)Marshal.SizeOf( typeof(ActEvent_CLEAR_MAHOU) ),
		(int)Marshal.SizeOf( typeof(ActEvent_CLEAR_OK) ),
		(int)Marshal.SizeOf( typeof(ActEvent_TAKARA_GET) ),
		(int)Marshal.SizeOf( typeof(ActEvent_ATTACK_BOSS) ),
		(int)Marshal.SizeOf( typeof(ActEvent_ATTACK_BOSS_SYNC) ),
		(int)Marshal.SizeOf( typeof(ActEvent_ATTACK_BOSS_SYNC_OK) ),
		(int)Marshal.SizeOf( typeof(ActEvent_ATTACK_BOSS_SYNC_END_OK) ),
		(int)Marshal.SizeOf( typeof(ActEvent_ATTACK_BOSS_SKIP) ),
		(int)Marshal.SizeOf( typeof(ActEvent_ATTACK_BOSS_CHECK) ),
		(int)Marshal.SizeOf( typeof(ActEvent_GMK_SWITCH) ),
        (int)Marshal.SizeOf( typeof(ActEvent_IKARI) ),
        (int)Marshal.SizeOf( typeof(ActEvent_CHAT) ),
        (int)Marshal.SizeOf( typeof(ActEvent_EXIT) ),
        (int)Marshal.SizeOf( typeof(ActEvent_CONTINUE_FRIEND_SEND) ),
        (int)Marshal.SizeOf( typeof(ActEvent_CONTINUE_FRIEND_RECV) ),
        (int)Marshal.SizeOf( typeof(ActEvent_HELP_CALL) ),
        (int)Marshal.SizeOf( typeof(ActEvent_COMBO_SKILL) ),
        (int)Marshal.SizeOf( typeof(ActEvent_FLY_HIT_COUNT) ),
        (int)Marshal.SizeOf( typeof(ActEvent_DOOR_IN_OPEN) ),
        (int)Marshal.SizeOf( typeof(ActEvent_SET_POS) ),
        (int)Marshal.SizeOf( typeof(ActEvent_NEXT_IN) ),
        (int)Marshal.SizeOf( typeof(ActEvent_SKILL_CHANGE) ),
        (int)Marshal.SizeOf( typeof(ActEvent_GAME_OVER) ),
        (int)Marshal.SizeOf( typeof(ActEvent_DEBUG_SKILL_CHANGE) ),
        (int)Marshal.SizeOf( typeof(ActEvent_HEAL_STONE_GET) ),
        (int)Marshal.SizeOf( typeof(ActEvent_ITEM_BOX_GET) ),
        (int)Marshal.SizeOf( typeof(ActEvent_ITEM_BOX_PL) ),
        (int)Marshal.SizeOf( typeof(ActEvent_HANYOU) ),
        (int)Marshal.SizeOf( typeof(ActEvent_RAID_DEAD_OK) ),
        (int)Marshal.SizeOf( typeof(ActEvent_START_TIME) ),
        (int)Marshal.SizeOf( typeof(ActEvent_FORCE_FLOOR_CLEAR) ),
        (int)Marshal.SizeOf( typeof(ActEvent_PL_AI) ),
        (int)Marshal.SizeOf( typeof(ActEvent_TGT_POS_ARRIVE) ),
        (int)Marshal.SizeOf( typeof(ActEvent_CATCH_LOCK) ),
        (int)Marshal.SizeOf( typeof(ActEvent_CATCH_UNLOCK) )
	};

    // **********************************************************************
    // ■生成処理
    // **********************************************************************
    public static void Create()
    {
        // Both arrays get the same fixed size, so a batch received from the network is parsed
        // against the same limit that bounds the batches this side sends.
        m_event_buf = new byte[ACT_EVENT_BUF_SIZE];
        m_event_buf_recv = new byte[ACT_EVENT_BUF_SIZE];

        // The new arrays already hold zeros, so what matters here is that Init resets the two
        // indices and both statistics. Calling Create again therefore also restarts the usage
        // counters.
        Init();
    }

    /// <summary>
    /// After this runs, Init, ClearAllEvent, ClearAllRecvEvent and PushEvent index null arrays and
    /// throw NullReferenceException until Create is called again.
    /// </summary>
    public static void Release()
    {
        m_event_buf = null;
        m_event_buf_recv = null;
    }

    // 初期化
    public static void Init()
    {
        // バッファクリア
        for (int i = 0; i < ACT_EVENT_BUF_SIZE; i++)
        {
            // Zeroes every byte of both buffers, not only the used prefix, so stale bytes from an
            // earlier session cannot be read as event data.
            m_event_buf[i] = 0;
            m_event_buf_recv[i] = 0;
        }

        // 初期化
        m_event_buf_idx = 0;
        // The receive index returns to 0, so ExecEvent sees an empty buffer until RecvData reports
        // new data.
        m_event_buf_recv_idx = 0;
        // The statistics restart here and then only grow, in ExecSendEvent and ExecRecvEvent
        // respectively.
        m_event_buf_use_max = 0;
        m_event_one_pop_max = 0;
    }

    // **********************************************************************
    // ■実行処理
    // **********************************************************************
    // 外部から受け取ったイベントを処理
    public static void Exec()
    {
        // In no_server_mode the network pump is skipped. ExecSendEvent then discards queued events
        // instead of sending them, and ExecRecvEvent never receives, so only local state changes.
        if (ActDef.act_load_param.no_server_mode == false)
        {
            NetActMng.Exec();
        }
        // The flush runs before the receive. Any PushEvent made while received events are being
        // dispatched therefore stays in m_event_buf until the next Exec call sends it.
        ExecSendEvent();
        // Drains and dispatches every batch the network layer has ready. Each batch goes through
        // ExecEvent and is cleared before the next one is read.
        ExecRecvEvent();
    }

    // **********************************************************************
    // ■登録系処理
    // **********************************************************************
    // イベントを登録
    public static void PushEvent(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        if (ev_base.send_player_id != ActDef.m_self_id)
        {// 別キャラからのイベント(通信チェック用に見る場所を記録しておく)
        }
        if (CActEventMgr.ACT_EVENT_LOG == true)
        {
        }

        // The id is cut to its low byte and used as an index into s_act_event_size_tbl, whose i-th
        // entry is the payload size for the event with id byte i. The table's 50 entries must stay
        // in the same order as the ids, or sender and receiver will misplace every later event in
        // a batch. An id past the end of the table throws IndexOutOfRangeException at this lookup.
        int ev_size = CActEventMgr.s_act_event_size_tbl[(int)(byte)(ev_base.id)];
        //	push
        if ((m_event_buf_idx + CActEventMgr.ACT_EVENT_BASE_SIZE + ev_size) < CActEventMgr.ACT_EVENT_BUF_SIZE)
        {
            // Reached only when header plus payload end strictly below ACT_EVENT_BUF_SIZE. With
            // m_event_buf_idx at 10000 and 240 bytes to add, the sum is 10240, which is not less
            // than 10240, so the event is dropped through DEBUG_BREAK; at 239 bytes it would be
            // accepted. The header goes through a temporary unmanaged block because StructureToPtr
            // only writes to unmanaged memory.
            System.IntPtr ptr_event_base = Marshal.AllocHGlobal(CActEventMgr.ACT_EVENT_BASE_SIZE);

            try
            {
                // false because the block was just allocated and holds no earlier structure whose
                // contents would need freeing first.
                Marshal.StructureToPtr(ev_base, ptr_event_base, false);

                // Copies the marshalled header bytes into the send buffer at the current write
                // offset.
                Marshal.Copy(ptr_event_base, CActEventMgr.m_event_buf, (int)m_event_buf_idx, CActEventMgr.ACT_EVENT_BASE_SIZE);

                // Moves the write offset past the header, so the payload lands directly after it
                // with no gap.
                m_event_buf_idx += CActEventMgr.ACT_EVENT_BASE_SIZE;
            }
            finally
            {
                if (System.IntPtr.Zero != ptr_event_base)
                {
                    // Runs in finally, so the temporary block is released even if marshalling or
                    // copying throws.
                    Marshal.FreeHGlobal(ptr_event_base);
                }
            }
            // The payload is copied straight from the caller's unmanaged memory. The caller must
            // supply at least ev_size readable bytes at ptr_data and keeps ownership of that
            // memory, since PushEvent never frees it.
            Marshal.Copy(ptr_data, CActEventMgr.m_event_buf, (int)m_event_buf_idx, ev_size);
            // The ushort cast cannot wrap, because the fit check above keeps the new offset below
            // 10240.
            m_event_buf_idx += (ushort)ev_size;
        }
        else
        {
            // この世終わまり〜〜
            ActDef.DEBUG_BREAK();
        }
    }

    // 全キャラの行動イベントのバッファをクリア
    public static void ClearAllEvent()
    {
        // Clears the whole buffer, not just the first m_event_buf_idx bytes, so the next batch
        // starts over zeroed memory.
        for (int i = 0; i < ACT_EVENT_BUF_SIZE; i++)
        {
            m_event_buf[i] = 0;
        }
        // Resetting the offset to 0 is what actually empties the queue, because PushEvent and
        // ExecSendEvent only look at bytes below this index.
        m_event_buf_idx = 0;
    }

    // 全キャラの行動イベントのバッファをクリア
    public static void ClearAllRecvEvent()
    {
        // Same full clear as ClearAllEvent, applied to the receive side.
        for (int i = 0; i < ACT_EVENT_BUF_SIZE; i++)
        {
            m_event_buf_recv[i] = 0;
        }
        // With the index at 0, a further ExecEvent call does nothing until RecvData reports new
        // bytes.
        m_event_buf_recv_idx = 0;
    }

    // 受信したイベントを解読して実行
    public static void ExecEvent()
    {
        // An empty batch skips parsing and goes straight to the clear at the end.
        if (m_event_buf_recv_idx > 0)
        {
            // Clamps the parse end to the real array length, so a byte count from RecvData that is
            // larger than the buffer cannot make the loop read past it.
            int recv_end = System.Math.Min((int)m_event_buf_recv_idx, m_event_buf_recv.Length);
            // event_idx is advanced inside the body, once by the header size and once by the
            // payload size. With an 8-byte header and a 24-byte payload, the first event covers
            // bytes 0 to 31, and the next header is read from offset 32.
            for (int event_idx = 0; event_idx < recv_end; )
            {
                // BASEの部分が受信データ内に収まっているか
                if (event_idx + ACT_EVENT_BASE_SIZE > recv_end)
                {
                    // A header cut off by the end of the data stops the batch. The leftover bytes
                    // are thrown away by the ClearAllRecvEvent call after the loop.
                    ActDef.DEBUG_BREAK();
                    // Leaves the loop rather than skipping ahead, because without a whole header
                    // there is no id and so no size to find the next event.
                    break;
                }
                int event_size;
                System.IntPtr ptr_event_all;
                ActEventBase event_base;
                // Only a placeholder: it is replaced by the PtrToStructure result below before
                // anything reads it.
                event_base = new ActEventBase();
                //BASEの部分を最初に取得してイベントの大きさをチェックできるように
                System.IntPtr ptr_event_base = Marshal.AllocHGlobal(ACT_EVENT_BASE_SIZE);
                try
                {
                    // Copies exactly one header's worth of bytes into unmanaged memory so it can
                    // be read back as an ActEventBase.
                    Marshal.Copy(m_event_buf_recv, event_idx, ptr_event_base, (int)ACT_EVENT_BASE_SIZE);

                    // The header is decoded first so its id can select the payload size before any
                    // payload bytes are touched.
                    event_base = (ActEventBase)System.Runtime.InteropServices.Marshal.PtrToStructure(ptr_event_base, typeof(ActEventBase));
                    // event_idx now points at the first payload byte, which the fit check and the
                    // payload copy below rely on.
                    event_idx += ACT_EVENT_BASE_SIZE;
                }
                finally
                {
                    if (System.IntPtr.Zero != ptr_event_base)
                    {
                        // Frees the header block in finally, so a failed copy or decode does not
                        // leak it.
                        Marshal.FreeHGlobal(ptr_event_base);
                    }
                }

                // ログ
                if (CActEventMgr.ACT_EVENT_LOG == true)
                {
                }

                // 1つのイベントサイズ取得
                int event_id = (int)(byte)(event_base.id);
                // Two reasons to stop: the id has no table entry, or its payload would run past
                // recv_end. With recv_end at 100, event_idx at 90 and a 16-byte payload, 90 + 16 =
                // 106 exceeds 100, so parsing stops.
                if (event_id >= s_act_event_size_tbl.Length || event_idx + s_act_event_size_tbl[event_id] > recv_end)
                {
                    // 未知のイベント、または受信データ内に収まっていない
                    ActDef.DEBUG_BREAK();
                    // Breaking discards the rest of the batch, not just this event, because once a
                    // size is unknown or truncated there is no reliable offset for the next
                    // header.
                    break;
                }
                // Size of the payload just checked. It is also the step used at the end of the
                // loop, so the next iteration starts on the next header.
                event_size = s_act_event_size_tbl[event_id];
                // Each payload gets its own unmanaged block of exactly the table size. Every
                // handler reads it with PtrToStructure for the struct type whose size that table
                // entry holds.
                ptr_event_all = Marshal.AllocHGlobal(event_size);
                // Copies the payload bytes from the receive buffer into the block that is handed
                // to the handler.
                Marshal.Copy(m_event_buf_recv, event_idx, ptr_event_all, event_size);
                try
                {

                // ログ(自分の)
                if (event_base.send_player_id == ActDef.m_self_id)
                {
                }

                // Each listed id has one handler, and each handler gets the decoded header plus
                // the payload pointer. Handlers only read from ptr_event_all, and this method
                // frees it after the switch.
                switch (event_base.id)
                {
                    case ACT_EVENT.NONE:
                        {
                            ExecEvent_NONE(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.SYNC_INIT:
                        {
                            ExecEvent_SYNC_INIT(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.SYNC_INIT_ALL:
                        {
                            ExecEvent_SYNC_INIT_ALL(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.SYNC_START:
                        {
                            ExecEvent_SYNC_START(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.IDLE:
                        {
                            ExecEvent_IDLE(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.MOVE:
                        {
                            ExecEvent_MOVE(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.ATTACK:
                        {
                            ExecEvent_ATTACK(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.EN_AI:
                        {
                            ExecEvent_EN_AI(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.DAMAGE:
                        {
                            ExecEvent_DAMAGE(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.DAMAGE_BOSS:
                        {
                            ExecEvent_DAMAGE_BOSS(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.DEAD:
                        {
                            ExecEvent_DEAD(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.DEAD_WAIT:
                        {
                            ExecEvent_DEAD_WAIT(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.ALIVE:
                        {
                            ExecEvent_ALIVE(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.CHANGE_TGT:
                        {
                            ExecEvent_CHANGE_TGT(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.CHANGE_TGT_YOYAKU:
                        {
                            ExecEvent_CHANGE_TGT_YOYAKU(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.CLEAR_MAHOU:
                        {
                            ExecEvent_CLEAR_MAHOU(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.CLEAR_OK:
                        {
                            ExecEvent_CLEAR_OK(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.TAKARA_GET:
                        {
                            ExecEvent_TAKARA_GET(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.ATTACK_BOSS:
                        {
                            ExecEvent_ATTACK_BOSS(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.ATTACK_BOSS_SYNC:
                        {
                            ExecEvent_ATTACK_BOSS_SYNC(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.ATTACK_BOSS_SYNC_OK:
                        {
                            ExecEvent_ATTACK_BOSS_SYNC_OK(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.ATTACK_BOSS_SYNC_END_OK:
                        {
                            ExecEvent_ATTACK_BOSS_SYNC_END_OK(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.ATTACK_BOSS_SKIP:
                        {
                            ExecEvent_ATTACK_BOSS_SKIP(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.ATTACK_BOSS_CHECK:
                        {
                            ExecEvent_ATTACK_BOSS_CHECK(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.GMK_SWITCH:
                        {
                            ExecEvent_GMK_SWITCH(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.IKARI:
                        {
                            ExecEvent_IKARI(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.CHAT:
                        {
                            ExecEvent_CHAT(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.EXIT:
                        {
                            ExecEvent_EXIT(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.CONTINUE_FRIEND_SEND:
                        {
                            ExecEvent_CONTINUE_FRIEND_SEND(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.CONTINUE_FRIEND_RECV:
                        {
                            ExecEvent_CONTINUE_FRIEND_RECV(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.HELP_CALL:
                        {
                            ExecEvent_HELP_CALL(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.COMBO_SKILL:
                        {
                            ExecEvent_COMBO_SKILL(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.FLY_HIT_COUNT:
                        {
                            ExecEvent_FLY_HIT_COUNT(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.DOOR_IN_OPEN:
                        {
                            ExecEvent_DOOR_IN_OPEN(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.SET_POS:
                        {
                            ExecEvent_SET_POS(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.NEXT_IN:
                        {
                            ExecEvent_NEXT_IN(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.SKILL_CHANGE:
                        {
                            ExecEvent_SKILL_CHANGE(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.GAME_OVER:
                        {
                            ExecEvent_GAME_OVER(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.DEBUG_SKILL_CHANGE:
                        {
                            ExecEvent_DEBUG_SKILL_CHANGE(event_base, ptr_event_all);
                            break;
                        }

                    case ACT_EVENT.HEAL_STONE_GET:
                        {
                            ExecEvent_HEAL_STONE_GET(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.ITEM_BOX_GET:
                        {
                            ExecEvent_ITEM_BOX_GET(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.ITEM_BOX_PL:
                        {
                            ExecEvent_ITEM_BOX_PL(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.HANYOU:
                        {
                            ExecEvent_HANYOU(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.RAID_DEAD_OK:
                        {
                            ExecEvent_RAID_DEAD_OK(event_base, ptr_event_all);
                            break;
                        }
                    case ACT_EVENT.START_TIME:
                        {
                            ExecEvent_START_TIME(event_base, ptr_event_all);
                            break;
                        }
					case ACT_EVENT.FORCE_FLOOR_CLEAR:
                        {
							ExecEvent_FORCE_FLOOR_CLEAR(event_base, ptr_event_all);
							break;
                        }
					case ACT_EVENT.PL_AI:
                        {
							ExecEvent_PL_AI(event_base, ptr_event_all);
							break;
                        }
					case ACT_EVENT.TGT_POS_ARRIVE:
                    {
						ExecEvent_TGT_POS_ARRIVE(event_base, ptr_event_all);
						break;
                    }
					case ACT_EVENT.CATCH_LOCK:
                    {
						ExecEvent_CATCH_LOCK(event_base, ptr_event_all);
						break;
                    }
					case ACT_EVENT.CATCH_UNLOCK:
                    {
						ExecEvent_CATCH_UNLOCK(event_base, ptr_event_all);
						break;
                    }

                    // Reached by an id that has a size-table entry but no case here. Its bytes are
                    // still skipped by the size step, so later events in the batch are parsed
                    // normally.
                    default:
                        {
                            ActDef.DEBUG_BREAK();
                            break;
                        }
                };
                }
                catch (System.IndexOutOfRangeException)
                {
                    // 範囲外のキャラ番号を含むイベントは破棄
                    ActDef.DEBUG_BREAK();
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    // 範囲外のキャラ番号を含むイベントは破棄
                    ActDef.DEBUG_BREAK();
                }
                finally
                {
                    // Frees the payload block after dispatch, including when a handler threw one
                    // of the caught range exceptions.
                    if (System.IntPtr.Zero != ptr_event_all)
                    {
                        Marshal.FreeHGlobal(ptr_event_all);
                    }
                }
                // Also runs after a caught exception, so an event that named an out-of-range
                // character is skipped and the rest of the batch is still handled.
                event_idx += event_size;
            }
        }
        // Runs whether the loop finished or broke early. It leaves m_event_buf_recv_idx at 0 and
        // the buffer zeroed before ExecRecvEvent asks RecvData for the next batch.
        ClearAllRecvEvent();
    }

    // イベントを送信
    public static void ExecSendEvent()
    {
        // 送信イベントがあったら送る
        if (m_event_buf_idx > 0)
        {
            // 最終使用量記録
            if (ActDef.act_load_param.no_server_mode == false)
            {
                // Passes the buffer together with the filled length, so only the bytes written by
                // PushEvent since the last flush go out, not the whole 10240-byte array.
                NetActMng.SendData(m_event_buf, m_event_buf_idx, false);
                if (CActEventMgr.ACT_EVENT_LOG == true)
                {
                }
            }
            // Recorded even in no_server_mode, where the queued events are discarded without being
            // sent.
            if (m_event_buf_use_max < m_event_buf_idx)
            {
                // Stores the peak batch size in bytes, which shows how close a frame came to
                // ACT_EVENT_BUF_SIZE and the DEBUG_BREAK in PushEvent.
                m_event_buf_use_max = m_event_buf_idx;
            }
            // Empties the queue after each flush, so each batch sent holds only events pushed
            // since the previous Exec.
            ClearAllEvent();
        }
    }

    // イベントを受信
    public static void ExecRecvEvent()
    {
        // Counts the batches handled in this call. It stays 0 in no_server_mode, so the maximum
        // below never changes there.
        int nRecv = 0;
        if (ActDef.act_load_param.no_server_mode == false)
        {
            // Keeps pulling while RecvData returns a positive value. Each pass refills
            // m_event_buf_recv and its index, and ExecEvent parses and clears them, so one batch
            // is dispatched per iteration before the next is read.
            while (NetActMng.RecvData(ref m_event_buf_recv_idx, m_event_buf_recv, ACT_EVENT_BUF_SIZE) > 0)
            {
                ExecEvent();
                nRecv++;
            }
        }
        // Stores the largest count of batches received in one frame.
        if( m_event_one_pop_max < nRecv ){
            m_event_one_pop_max = nRecv;
        }
    }

    // **********************************************************************
    // ■送受信
    // **********************************************************************
    public static void SendEvent(ActEventBase ev_base, System.IntPtr ptr_data)
    {
    }

    // **********************************************************************
    // ■受信時実行
    // **********************************************************************
    private static void ExecEvent_NONE(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        // なし
    }

    /// <summary>
    /// Decodes the payload and hands it to ActMainCore without checking the sending player, so it
    /// takes effect whatever state that player is in.
    /// </summary>
    private static void ExecEvent_SYNC_INIT(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        // Reads the payload as ActEvent_SYNC_INIT, whose marshalled size is the table entry
        // ExecEvent used to copy exactly these bytes.
        ActEvent_SYNC_INIT ev_sync_init = (ActEvent_SYNC_INIT)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_SYNC_INIT));
        ActMainCore.RecvSyncInitData(ev_sync_init);
    }

    private static void ExecEvent_SYNC_INIT_ALL(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        // （無処理）
    }

    /// <summary>
    /// Same unchecked forwarding as SYNC_INIT, for the start-synchronization payload.
    /// </summary>
    private static void ExecEvent_SYNC_START(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_SYNC_START ev_sync_start = (ActEvent_SYNC_START)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_SYNC_START));
        ActMainCore.RecvSyncStartData(ev_sync_start);
    }

    /// <summary>
    /// Handlers from here on follow one pattern. Decode the payload, require the sending player to
    /// exist and be calculating, then choose the player, enemy or boss array by chara_type and call
    /// the target's handler only if it exists and is calculating. Any event that fails a check is
    /// dropped silently.
    /// </summary>
    private static void ExecEvent_IDLE(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_IDLE ev_data = (ActEvent_IDLE)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_IDLE));

        // The sender must pass IsCalc. Unlike MOVE, a sender that is only in the dead-wait state
        // is ignored. An out-of-range sender or target index throws, and ExecEvent's catch drops
        // the event.
        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            switch (ev_data.chara_type)
            {
                case ACT_CHARA_TYPE.PLAYER:
                    // The target is checked separately from the sender. An event can be addressed
                    // to another player, and that player must also be calculating.
                    if (ActMainCore.m_player[ev_data.chara_idx] != null && ActMainCore.m_player[ev_data.chara_idx].IsCalc() == true)
                    {
                        ActMainCore.m_player[ev_data.chara_idx].Event_IDLE(ev_data);
                    }
                    break;

                case ACT_CHARA_TYPE.ENEMY:
                    if (ActMainCore.m_enemy[ev_data.chara_idx] != null && ActMainCore.m_enemy[ev_data.chara_idx].IsCalc() == true)
                    {
                        ActMainCore.m_enemy[ev_data.chara_idx].Event_IDLE(ev_data);
                    }
                    break;
                // Any chara_type other than PLAYER and ENEMY ends here, including ENEMY_BOSS,
                // which IDLE does not route.
                default:
                    ActDef.DEBUG_BREAK();
                    break;
            }
        }
    }

    private static void ExecEvent_MOVE(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_MOVE ev_data = (ActEvent_MOVE)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_MOVE));

        // MOVE is the only handler that checks the player array itself for null. The others index
        // m_player directly.
        if (ActMainCore.m_player != null)
        {
            // Accepts a sender that is calculating or in the dead-wait state, so movement from a
            // player waiting in the dead state is still applied.
            if (ActMainCore.m_player[ev_base.send_player_id] != null && (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true ||
                 ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
                )
            {
                switch (ev_data.chara_type)
                {
                    case ACT_CHARA_TYPE.PLAYER:
                        if (ActMainCore.m_player[ev_data.chara_idx] != null && ActMainCore.m_player[ev_data.chara_idx].IsCalc() == true)
                        {
                            ActMainCore.m_player[ev_data.chara_idx].Event_MOVE(ev_data);
                        }
                        break;

                    case ACT_CHARA_TYPE.ENEMY:
                        if (ActMainCore.m_enemy[ev_data.chara_idx] != null && ActMainCore.m_enemy[ev_data.chara_idx].IsCalc() == true)
                        {
                            ActMainCore.m_enemy[ev_data.chara_idx].Event_MOVE(ev_data);
                        }
                        break;

                    // MOVE also routes to bosses through m_boss, using the same chara_idx field as
                    // for players and enemies.
                    case ACT_CHARA_TYPE.ENEMY_BOSS:
                        if (ActMainCore.m_boss[ev_data.chara_idx] != null && ActMainCore.m_boss[ev_data.chara_idx].IsCalc() == true)
                        {
                            ActMainCore.m_boss[ev_data.chara_idx].Event_MOVE(ev_data);
                        }
                        break;

                    default:
                        ActDef.DEBUG_BREAK();
                        break;
                }
            }
            else
            {
            }
        }
        else
        {
        }
    }

    private static void ExecEvent_ATTACK(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_ATTACK ev_data = (ActEvent_ATTACK)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_ATTACK));

        // ATTACK accepts only a calculating sender and routes to player or enemy targets. Boss
        // attacks arrive as the separate ATTACK_BOSS events.
        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            switch (ev_data.chara_type)
            {
                case ACT_CHARA_TYPE.PLAYER:
                    {
                        if (ActMainCore.m_player[ev_data.chara_idx] != null && ActMainCore.m_player[ev_data.chara_idx].IsCalc() == true)
                        {
                            ActMainCore.m_player[ev_data.chara_idx].Event_ATTACK(ev_data);
                        }
                    }
                    break;

                case ACT_CHARA_TYPE.ENEMY:
                    {
                        if (ActMainCore.m_enemy[ev_data.chara_idx] != null && ActMainCore.m_enemy[ev_data.chara_idx].IsCalc() == true)
                        {
                            ActMainCore.m_enemy[ev_data.chara_idx].Event_ATTACK(ev_data);
                        }
                    }
                    break;

                default:
                    ActDef.DEBUG_BREAK();
                    break;
            }
        }
    }

    private static void ExecEvent_EN_AI(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_EN_AI ev_data = (ActEvent_EN_AI)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_EN_AI));

        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            switch (ev_data.chara_type)
            {
                // Only ENEMY and ENEMY_BOSS targets are routed. A PLAYER chara_type falls to the
                // DEBUG_BREAK default.
                case ACT_CHARA_TYPE.ENEMY:
                    if (ActMainCore.m_enemy[ev_data.chara_idx] != null && ActMainCore.m_enemy[ev_data.chara_idx].IsCalc() == true)
                    {
                        ActMainCore.m_enemy[ev_data.chara_idx].Event_EN_AI(ev_data);
                    }
                    break;

                case ACT_CHARA_TYPE.ENEMY_BOSS:
                    if (ActMainCore.m_boss[ev_data.chara_idx] != null && ActMainCore.m_boss[ev_data.chara_idx].IsCalc() == true)
                    {
                        ActMainCore.m_boss[ev_data.chara_idx].Event_EN_AI(ev_data);
                    }
                    break;

                default:
                    ActDef.DEBUG_BREAK();
                    break;
            }
        }
    }

    private static void ExecEvent_DAMAGE(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_DAMAGE ev_data = (ActEvent_DAMAGE)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_DAMAGE));

        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            switch (ev_data.chara_type)
            {
                case ACT_CHARA_TYPE.PLAYER:
                    if (ActMainCore.m_player[ev_data.chara_idx] != null && ActMainCore.m_player[ev_data.chara_idx].IsCalc() == true)
                    {
                        // Player targets receive the header as well as the payload, so the handler
                        // can see which player sent the damage.
                        ActMainCore.m_player[ev_data.chara_idx].Event_DAMAGE(ev_base, ev_data);
                    }
                    break;

                case ACT_CHARA_TYPE.ENEMY:
                    if (ActMainCore.m_enemy[ev_data.chara_idx] != null && ActMainCore.m_enemy[ev_data.chara_idx].IsCalc() == true)
                    {
                        // Enemy targets receive the header, the payload and an extra false
                        // argument. The boss path for damage is the separate DAMAGE_BOSS event.
                        ActMainCore.m_enemy[ev_data.chara_idx].Event_DAMAGE(ev_base, ev_data, false);
                    }
                    break;

                default:
                    ActDef.DEBUG_BREAK();
                    break;
            }
        }
    }

    private static void ExecEvent_DAMAGE_BOSS(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_DAMAGE_BOSS ev_data = (ActEvent_DAMAGE_BOSS)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_DAMAGE_BOSS));

        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            // No chara_type switch here: DAMAGE_BOSS always indexes m_boss with chara_idx.
            if (ActMainCore.m_boss[ev_data.chara_idx] != null && ActMainCore.m_boss[ev_data.chara_idx].IsCalc() == true)
            {
                ActMainCore.m_boss[ev_data.chara_idx].Event_DAMAGE_BOSS(ev_base, ev_data);
            }
        }
    }

    private static void ExecEvent_DEAD_WAIT(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_DEAD_WAIT ev_data = (ActEvent_DEAD_WAIT)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_DEAD_WAIT));
        // Only a calculating sender is accepted, and only PLAYER targets are routed; any other
        // chara_type hits DEBUG_BREAK.
        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            switch (ev_data.chara_type)
            {
                case ACT_CHARA_TYPE.PLAYER:
                    {
                        if (ActMainCore.m_player[ev_data.chara_idx] != null && ActMainCore.m_player[ev_data.chara_idx].IsCalc() == true)
                        {
                            ActMainCore.m_player[ev_data.chara_idx].Event_DEAD_WAIT(ev_data);
                        }
                    }
                    break;
                default:
                    {
                        ActDef.DEBUG_BREAK();
                        break;
                    }
            }
        }
        else
        {
        }
    }

    private static void ExecEvent_ALIVE(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_ALIVE ev_data = (ActEvent_ALIVE)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_ALIVE));
        // Forwarded to ActMainCore without any sender or target check.
        ActMainCore.Event_ALIVE(ev_base, ev_data);
    }

    private static void ExecEvent_DEAD(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_DEAD ev_data = (ActEvent_DEAD)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_DEAD));
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            // The sender may be calculating or in the dead-wait state.
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true || 
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                switch (ev_data.chara_type)
                {
                    case ACT_CHARA_TYPE.PLAYER:
                        // The player target is gated on IsCalc_dead_wait rather than IsCalc,
                        // unlike the enemy and boss targets below.
                        if (ActMainCore.m_player[ev_data.chara_idx] != null && ActMainCore.m_player[ev_data.chara_idx].IsCalc_dead_wait() == true)
                        {
                            ActMainCore.m_player[ev_data.chara_idx].Event_DEAD(ev_data);
                        }
                        break;

                    case ACT_CHARA_TYPE.ENEMY:
                        if (ActMainCore.m_enemy[ev_data.chara_idx] != null && ActMainCore.m_enemy[ev_data.chara_idx].IsCalc() == true)
                        {
                            ActMainCore.m_enemy[ev_data.chara_idx].Event_DEAD(ev_data);
                        }
                        break;
                    case ACT_CHARA_TYPE.ENEMY_BOSS:
                        // A boss whose m_motion_state is BOSS_MOTION_DAMAGE_ATTACK ignores DEAD.
                        // The event is consumed anyway and is not retried later.
                        if (ActMainCore.m_boss[ev_data.chara_idx] != null && ActMainCore.m_boss[ev_data.chara_idx].IsCalc() == true &&
                            ActMainCore.m_boss[ev_data.chara_idx].m_motion_state != STATE_BOSS_MOTION.BOSS_MOTION_DAMAGE_ATTACK)
                        {
                            ActMainCore.m_boss[ev_data.chara_idx].Event_DEAD(ev_data);
                        }
                        break;
                    default:
                        ActDef.DEBUG_BREAK();
                        break;
                }
            }
        }
    }

    private static void ExecEvent_CHANGE_TGT(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_CHANGE_TGT ev_data = (ActEvent_CHANGE_TGT)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_CHANGE_TGT));
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true || 
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                // CHANGE_TGT routes to all three character kinds, each gated on the target's
                // IsCalc.
                switch (ev_data.chara_type)
                {
                    case ACT_CHARA_TYPE.PLAYER:
                        if (ActMainCore.m_player[ev_data.chara_idx] != null && ActMainCore.m_player[ev_data.chara_idx].IsCalc() == true)
                        {
                            ActMainCore.m_player[ev_data.chara_idx].Event_CHANGE_TGT(ev_data);
                        }
                        break;

                    case ACT_CHARA_TYPE.ENEMY:
                        if (ActMainCore.m_enemy[ev_data.chara_idx] != null && ActMainCore.m_enemy[ev_data.chara_idx].IsCalc() == true)
                        {
                            ActMainCore.m_enemy[ev_data.chara_idx].Event_CHANGE_TGT(ev_data);
                        }
                        break;

                    case ACT_CHARA_TYPE.ENEMY_BOSS:
                        if (ActMainCore.m_boss[ev_data.chara_idx] != null && ActMainCore.m_boss[ev_data.chara_idx].IsCalc() == true)
                        {
                            ActMainCore.m_boss[ev_data.chara_idx].Event_CHANGE_TGT(ev_data);
                        }
                        break;

                    default:
                        ActDef.DEBUG_BREAK();
                        break;
                }
            }
        }
    }

    private static void ExecEvent_CHANGE_TGT_YOYAKU(ActEventBase ev_base, System.IntPtr ptr_data) // (ターゲットを予約)
    {
        ActEvent_CHANGE_TGT_YOYAKU ev_data = (ActEvent_CHANGE_TGT_YOYAKU)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_CHANGE_TGT_YOYAKU));
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true || 
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                // Only boss targets can take a reserved target change. Any other chara_type
                // reaches DEBUG_BREAK.
                switch (ev_data.chara_type)
                {
                    case ACT_CHARA_TYPE.ENEMY_BOSS:
                        if (ActMainCore.m_boss[ev_data.chara_idx] != null && ActMainCore.m_boss[ev_data.chara_idx].IsCalc() == true)
                        {
                            ActMainCore.m_boss[ev_data.chara_idx].Event_CHANGE_TGT_YOYAKU(ev_data);
                        }
                        break;

                    default:
                        ActDef.DEBUG_BREAK();
                        break;
                }
            }
        }
    }

    private static void ExecEvent_IKARI(ActEventBase ev_base, System.IntPtr ptr_data)      // (怒り)
    {
        ActEvent_IKARI ev_data = (ActEvent_IKARI)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_IKARI));
        if (ActMainCore.m_player[ev_base.send_player_id] != null)	//// ALL
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true || 
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                // After the sender check, the payload goes to ActMainCore for every character
                // instead of one target, so no chara_idx is read here.
                ActMainCore.Event_IKARI_ALL(ev_data);
            }
        }
    }

    private static void ExecEvent_CLEAR_MAHOU(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        // The payload is never decoded. Receiving this event only triggers DEBUG_BREAK, and
        // ExecEvent still steps past its bytes.
        ActDef.DEBUG_BREAK();
    }

    private static void ExecEvent_CLEAR_OK(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        // Like CLEAR_MAHOU, only DEBUG_BREAK runs and the payload is left unread.
        ActDef.DEBUG_BREAK();
    }

    private static void ExecEvent_TAKARA_GET(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_TAKARA_GET ev_data = (ActEvent_TAKARA_GET)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_TAKARA_GET));
        // Requires a calculating sender, then lets ActMainCore apply the pickup with the header,
        // so it knows who sent it.
        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            ActMainCore.Event_TAKARA_GET(ev_base, ev_data);
        }
    }

    private static void ExecEvent_HEAL_STONE_GET(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_HEAL_STONE_GET ev_data = (ActEvent_HEAL_STONE_GET)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_HEAL_STONE_GET));

        // プレイヤーが存在
        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            // プレイヤーが計算実行中
            ActMainCore.Event_HEAL_STONE_GET(ev_base, ev_data);
        }
    }

    // アイテムBOXの発動宣言
    private static void ExecEvent_ITEM_BOX_PL(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        // Decoded before the gate, so an event from a non-calculating sender is still read from
        // memory but then ignored.
        ActEvent_ITEM_BOX_PL ev_data = (ActEvent_ITEM_BOX_PL)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_ITEM_BOX_PL));

        // プレイヤーが存在
        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            // プレイヤーが計算実行中
            ActMainCore.Event_ITEM_BOX_PL(ev_base, ev_data);
        }
    }

    // アイテムBOXを取得
    private static void ExecEvent_ITEM_BOX_GET(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        // Gated and forwarded the same way as ITEM_BOX_PL, with ActMainCore receiving the header
        // and payload.
        ActEvent_ITEM_BOX_GET ev_data = (ActEvent_ITEM_BOX_GET)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_ITEM_BOX_GET));

        // プレイヤーが存在
        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            // プレイヤーが計算実行中
            ActMainCore.Event_ITEM_BOX_GET(ev_base, ev_data);
        }
    }

    private static void ExecEvent_ATTACK_BOSS(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_ATTACK_BOSS ev_data = (ActEvent_ATTACK_BOSS)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_ATTACK_BOSS));

        // Boss attack events accept a sender in either state and index m_boss by chara_idx without
        // reading a chara_type.
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true ||
                 ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                if (ActMainCore.m_boss[ev_data.chara_idx] != null && 
                    (ActMainCore.m_boss[ev_data.chara_idx].IsCalc() == true))
                {
                    ActMainCore.m_boss[ev_data.chara_idx].Event_ATTACK_BOSS(ev_data);
                }
            }
        }
    }

    private static void ExecEvent_ATTACK_BOSS_SYNC(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_ATTACK_BOSS_SYNC ev_data = (ActEvent_ATTACK_BOSS_SYNC)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_ATTACK_BOSS_SYNC));

        // Same sender gate as ATTACK_BOSS. The boss handler also receives the header, so it can
        // tell which player took part in the sync.
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true ||
                 ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                if (ActMainCore.m_boss[ev_data.chara_idx] != null && ActMainCore.m_boss[ev_data.chara_idx].IsCalc() == true)
                {
                    ActMainCore.m_boss[ev_data.chara_idx].Event_ATTACK_BOSS_SYNC(ev_base, ev_data);
                }
            }
        }
    }

    private static void ExecEvent_ATTACK_BOSS_SYNC_OK(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_ATTACK_BOSS_SYNC_OK ev_data = (ActEvent_ATTACK_BOSS_SYNC_OK)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_ATTACK_BOSS_SYNC_OK));

        // Handled like ATTACK_BOSS_SYNC, with the boss chosen by the payload's chara_idx.
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true ||
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                if (ActMainCore.m_boss[ev_data.chara_idx] != null && ActMainCore.m_boss[ev_data.chara_idx].IsCalc() == true)
                {
                    ActMainCore.m_boss[ev_data.chara_idx].Event_ATTACK_BOSS_SYNC_OK(ev_base, ev_data);
                }
            }
        }
    }

    private static void ExecEvent_ATTACK_BOSS_SYNC_END_OK(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_ATTACK_BOSS_SYNC_END_OK ev_data = (ActEvent_ATTACK_BOSS_SYNC_END_OK)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_ATTACK_BOSS_SYNC_END_OK));
        // Same gate and routing as the other boss sync events.
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true || 
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                if (ActMainCore.m_boss[ev_data.chara_idx] != null && ActMainCore.m_boss[ev_data.chara_idx].IsCalc() == true)
                {
                    ActMainCore.m_boss[ev_data.chara_idx].Event_ATTACK_BOSS_SYNC_END_OK(ev_base, ev_data);
                }
            }
        }
    }

    private static void ExecEvent_ATTACK_BOSS_SKIP(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_ATTACK_BOSS_SKIP ev_data = (ActEvent_ATTACK_BOSS_SKIP)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_ATTACK_BOSS_SKIP));
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true ||
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                // This event names its boss through boss_idx rather than chara_idx, so the payload
                // layout differs from the other boss events.
                if (ActMainCore.m_boss[ev_data.boss_idx] != null && ActMainCore.m_boss[ev_data.boss_idx].IsCalc() == true)
                {
                    ActMainCore.m_boss[ev_data.boss_idx].Event_ATTACK_BOSS_SKIP(ev_base, ev_data);
                }
            }
        }
    }

    private static void ExecEvent_ATTACK_BOSS_CHECK(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_ATTACK_BOSS_CHECK ev_data = (ActEvent_ATTACK_BOSS_CHECK)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_ATTACK_BOSS_CHECK));
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true ||
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                // Also indexed by boss_idx, with the same sender gate as ATTACK_BOSS_SKIP.
                if (ActMainCore.m_boss[ev_data.boss_idx] != null && ActMainCore.m_boss[ev_data.boss_idx].IsCalc() == true)
                {
                    ActMainCore.m_boss[ev_data.boss_idx].Event_ATTACK_BOSS_CHECK(ev_base, ev_data);
                }
            }
        }
    }

    private static void ExecEvent_GMK_SWITCH(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        // Only DEBUG_BREAK runs, and the payload is not decoded.
        ActDef.DEBUG_BREAK();
    }

    private static void ExecEvent_CHAT(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_CHAT ev_data = (ActEvent_CHAT)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_CHAT));
        // Chat from a player in either state is handed to ActMainCore with the header, so the
        // sender id goes with the message.
        if (ActMainCore.m_player[ev_base.send_player_id] != null)	//// ALL
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true || 
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                ActMainCore.Event_CHAT(ev_base, ev_data);
            }
        }
    }

    private static void ExecEvent_EXIT(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_EXIT ev_data = (ActEvent_EXIT)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_EXIT));
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true || 
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                // The departing player is taken from player_idx and only null-checked, so EXIT
                // reaches a player even when that player is not calculating.
                if (ActMainCore.m_player[ev_data.player_idx] != null)
                {
                    ActMainCore.m_player[ev_data.player_idx].Event_EXIT();
                }
            }
        }
    }

    private static void ExecEvent_CONTINUE_FRIEND_SEND(ActEventBase ev_base, System.IntPtr ptr_data) // (続けるカウントダウン)
    {
        ActEvent_CONTINUE_FRIEND_SEND ev_data = (ActEvent_CONTINUE_FRIEND_SEND)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_CONTINUE_FRIEND_SEND));
        // Gated on the sender in either state, then forwarded unchanged to ActMainCore.
        if (ActMainCore.m_player[ev_base.send_player_id] != null)	//// ALL
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true || 
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                ActMainCore.Event_CONTINUE_FRIEND_SEND(ev_base, ev_data);
            }
        }
    }

    private static void ExecEvent_CONTINUE_FRIEND_RECV(ActEventBase ev_base, System.IntPtr ptr_data) // (続けるカウントダウン)
    {
        ActEvent_CONTINUE_FRIEND_RECV ev_data = (ActEvent_CONTINUE_FRIEND_RECV)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_CONTINUE_FRIEND_RECV));
        // Same gate and forwarding as CONTINUE_FRIEND_SEND.
        if (ActMainCore.m_player[ev_base.send_player_id] != null)	//// ALL
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true ||
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                ActMainCore.Event_CONTINUE_FRIEND_RECV(ev_base, ev_data);
            }
        }
    }

    private static void ExecEvent_HELP_CALL(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        // Only DEBUG_BREAK runs, and the payload is not decoded.
        ActDef.DEBUG_BREAK();
    }

    private static void ExecEvent_COMBO_SKILL(ActEventBase ev_base, System.IntPtr ptr_data)            // (コンボスキル)
    {
        ActEvent_COMBO_SKILL ev_data = (ActEvent_COMBO_SKILL)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_COMBO_SKILL));
        // The skill is applied to the sending player itself, found by send_player_id. The payload
        // carries no separate target index.
        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            ActMainCore.m_player[ev_base.send_player_id].Event_COMBO_SKILL(ev_base, ev_data);
        }
    }

    private static void ExecEvent_FLY_HIT_COUNT(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_FLY_HIT_COUNT ev_data = (ActEvent_FLY_HIT_COUNT)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_FLY_HIT_COUNT));
        // After the sender gate, the hit count goes to CActFlyManager instead of to a character.
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true || 
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                CActFlyManager.Event_FLY_HIT_COUNT(ev_base, ev_data);
            }
        }
    }

    private static void ExecEvent_DOOR_IN_OPEN(ActEventBase ev_base, System.IntPtr ptr_data)
    {
    }

    private static void ExecEvent_SET_POS(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_SET_POS ev_data = (ActEvent_SET_POS)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_SET_POS));
        // Forwarded without any sender check, so a position set takes effect whatever state the
        // sender is in.
        ActMainCore.Event_SET_POS(ev_base, ev_data);
    }

    private static void ExecEvent_NEXT_IN(ActEventBase ev_base, System.IntPtr ptr_data)
    {
    }

    private static void ExecEvent_SKILL_CHANGE(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_SKILL_CHANGE ev_data = (ActEvent_SKILL_CHANGE)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_SKILL_CHANGE));
        // Like COMBO_SKILL, this changes the sender's own skills, and only while the sender is
        // calculating.
        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
        {
            ActMainCore.m_player[ev_base.send_player_id].Event_SKILL_CHANGE(ev_base, ev_data);
        }
    }

    // ゲームオーバー
    private static void ExecEvent_GAME_OVER(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_GAME_OVER ev = (ActEvent_GAME_OVER)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_GAME_OVER));
        // Game over is forwarded to ActMainCore with no sender or state check.
        ActMainCore.Event_GAME_OVER(ev_base, ev);
    }

    // デバッグ用スキルチェンジ
    private static void ExecEvent_DEBUG_SKILL_CHANGE(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_DEBUG_SKILL_CHANGE ev = (ActEvent_DEBUG_SKILL_CHANGE)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_DEBUG_SKILL_CHANGE));
        // Forwarded unchecked, the same way as GAME_OVER.
        ActMainCore.Event_DEBUG_SKILL_CHANGE(ev_base, ev);
    }

    private static void ExecEvent_HANYOU(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_HANYOU ev = (ActEvent_HANYOU)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_HANYOU));
        // Forwarded unchecked to ActMainCore, which receives both header and payload.
        ActMainCore.Event_HANYOU(ev_base, ev);
    }

    private static void ExecEvent_RAID_DEAD_OK(ActEventBase ev_base, System.IntPtr ptr_data)
    {
        ActEvent_RAID_DEAD_OK ev = (ActEvent_RAID_DEAD_OK)Marshal.PtrToStructure(ptr_data, typeof(ActEvent_RAID_DEAD_OK));
        // Sender gated in either state, then applied to the boss whose index is in the payload's
        // chara_idx.
        if (ActMainCore.m_player[ev_base.send_player_id] != null)
        {
            if (ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true ||
                ActMainCore.m_player[ev_base.send_player_id].IsCalc_dead_wait() == true)
            {
                if (ActMainCore.m_boss[ev.chara_idx] != null && ActMainCore.m_boss[ev.chara_idx].IsCalc() == true)
                {
                    ActMainCore.m_boss[ev.chara_idx].Event_RAID_DEAD_OK(ev_base, ev);
                }
            }
        }
    }

    //----------------------------------------------------
	private static void ExecEvent_START_TIME(ActEventBase ev_base, System.IntPtr ptr_data)
	{
		ActEvent_START_TIME ev = (ActEvent_START_TIME)Marshal.PtrToStructure( ptr_data, typeof(ActEvent_START_TIME) );
		// Forwarded to ActMainCore with no sender check.
		ActMainCore.Event_START_TIME( ev_base, ev );
	}

    //----------------------------------------------------
	private static void ExecEvent_FORCE_FLOOR_CLEAR(ActEventBase ev_base, System.IntPtr ptr_data)
	{
		ActEvent_FORCE_FLOOR_CLEAR ev = (ActEvent_FORCE_FLOOR_CLEAR)Marshal.PtrToStructure( ptr_data, typeof(ActEvent_FORCE_FLOOR_CLEAR) );
		// Forwarded with no sender check, so any received instance applies.
		ActMainCore.Event_FORCE_FLOOR_CLEAR( ev_base, ev );
	}

    //----------------------------------------------------
	private static void ExecEvent_PL_AI(ActEventBase ev_base, System.IntPtr ptr_data)
	{
		ActEvent_PL_AI ev = (ActEvent_PL_AI)Marshal.PtrToStructure( ptr_data, typeof(ActEvent_PL_AI) );
        // Requires a calculating sender, and routes only PLAYER targets; other chara_type values
        // hit DEBUG_BREAK.
        if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
		{
			switch( ev.chara_type )
			{
				case ACT_CHARA_TYPE.PLAYER:
					{
						if( ActMainCore.m_player[ ev.chara_idx ] != null && ActMainCore.m_player[ ev.chara_idx ].IsCalc() == true )
						{
							ActMainCore.m_player[ ev.chara_idx ].Event_PL_AI( ev );
						}
					}
					break;
				default:
					ActDef.DEBUG_BREAK();
					break;
			}
		}
		else
		{
		}
	}
    //----------------------------------------------------
	private static void ExecEvent_TGT_POS_ARRIVE(ActEventBase ev_base, System.IntPtr ptr_data)
	{
		ActEvent_TGT_POS_ARRIVE ev = (ActEvent_TGT_POS_ARRIVE)Marshal.PtrToStructure( ptr_data, typeof(ActEvent_TGT_POS_ARRIVE) );
		// Has no sender check at all. Only the target player's existence and IsCalc decide whether
		// it applies.
		switch( ev.chara_type )
		{
			case ACT_CHARA_TYPE.PLAYER:
				{
					if( ActMainCore.m_player[ ev.chara_idx ] != null && ActMainCore.m_player[ ev.chara_idx ].IsCalc() == true )
					{
						ActMainCore.m_player[ ev.chara_idx ].Event_TGT_POS_ARRIVE( ev );
					}
				}
				break;
			default:
				ActDef.DEBUG_BREAK();
				break;
		}
	}
    //----------------------------------------------------
	private static void ExecEvent_CATCH_LOCK(ActEventBase ev_base, System.IntPtr ptr_data)
	{
		ActEvent_CATCH_LOCK ev = (ActEvent_CATCH_LOCK)Marshal.PtrToStructure( ptr_data, typeof(ActEvent_CATCH_LOCK) );
		// A calculating sender is required, and only ENEMY targets are routed to Event_CATCH_LOCK
		// along with the header.
		if (ActMainCore.m_player[ev_base.send_player_id] != null && ActMainCore.m_player[ev_base.send_player_id].IsCalc() == true)
		{
			switch( ev.chara_type )
			{
				case ACT_CHARA_TYPE.ENEMY:
					{
						if( ActMainCore.m_enemy[ ev.chara_idx ] != null && ActMainCore.m_enemy[ ev.chara_idx ].IsCalc() == true )
						{
							ActMainCore.m_enemy[ ev.chara_idx ].Event_CATCH_LOCK( ev_base, ev );
						}
					}
					break;
				default:
					ActDef.DEBUG_BREAK();
					break;
			}
		}
		else
		{
		}
	}
    //----------------------------------------------------
	private static void ExecEvent_CATCH_UNLOCK(ActEventBase ev_base, System.IntPtr ptr_data)
	{
		ActEvent_CATCH_UNLOCK ev = (ActEvent_CATCH_UNLOCK)Marshal.PtrToStructure( ptr_data, typeof(ActEvent_CATCH_UNLOCK) );
		// Unlike CATCH_LOCK, no sender check is made. An existing, calculating enemy target is
		// unlocked whatever the sender's state.
		switch( ev.chara_type )
		{
			case ACT_CHARA_TYPE.ENEMY:
				{
					if( ActMainCore.m_enemy[ ev.chara_idx ] != null && ActMainCore.m_enemy[ ev.chara_idx ].IsCalc() == true )
					{
						ActMainCore.m_enemy[ ev.chara_idx ].Event_CATCH_UNLOCK( ev_base, ev );
					}
				}
				break;
			default:
				ActDef.DEBUG_BREAK();
				break;
		}
	}
}
