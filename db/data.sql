-- System data the program needs (no business data: tests insert their own).

-----------------------------------------------------------------------------------------------
-- Options
-----------------------------------------------------------------------------------------------
INSERT INTO options (name, val) VALUES
    ('M_MA_NT0',        'VND'),
    ('M_ROUND_TIEN',    '0'),
    ('M_ROUND_TIEN_NT', '2'),
    ('M_ROUND_GIA',     '0'),
    ('M_ROUND_GIA_NT',  '2'),
    ('M_ROUND_SL',      '3'),
    ('M_ROUND_HESO',    '4'),
    ('FORMAT_TIEN',     '#,##0'),
    ('FORMAT_TIEN_NT',  '#,##0.00'),
    ('FORMAT_GIA',      '#,##0'),
    ('FORMAT_GIA_NT',   '#,##0.00'),
    ('FORMAT_SO_LUONG', '#,##0.###'),
    ('FORMAT_TY_GIA',   '#,##0.##'),
    ('FORMAT_DATE',     'dd/MM/yyyy'),
    ('m_process',       'Đang xử lý...'),
    ('M_SURE_DELE',     'Bạn có chắc chắn muốn xóa chứng từ này?'),
    ('M_TEN_CTY',       'Công ty mẫu'),
    ('M_DIA_CHI',       'Địa chỉ công ty');

-----------------------------------------------------------------------------------------------
-- Messages
-----------------------------------------------------------------------------------------------
INSERT INTO messages (sysid, id, text_v, text_e) VALUES
    ('PORequest2', '000', 'Phiếu yêu cầu mua hàng', 'Purchase request'),
    ('PORequest2', '959', 'Lọc phiếu nhập', 'Receipt filter'),
    ('PORequest2', '047', 'Chưa chọn nhà cung cấp', 'Choose a supplier first'),
    ('PORequest2', '203', 'Chọn hàng từ phiếu bán lẻ', 'Items from retail sales'),
    ('PORequest2', '038', 'Nhận', 'OK'),
    ('PORequest2', '039', 'Hủy', 'Cancel'),
    ('PORequest2', 'M02', 'Áp dụng ngày giao hàng này cho tất cả các dòng?', 'Apply this delivery date to all lines?'),
    ('PORequest2', '032', 'Đơn giá', 'Price'),
    ('PORequest2', '033', 'Đơn giá {0}', 'Price {0}'),
    ('PORequest2', '018', 'Tiền hàng', 'Amount'),
    ('PORequest2', '019', 'Tiền hàng {0}', 'Amount {0}'),
    ('PORequest2', '028', 'Chiết khấu', 'Discount'),
    ('PORequest2', '031', 'Chiết khấu {0}', 'Discount {0}'),
    ('PORequest2', '027', 'Tiền thuế', 'Tax'),
    ('PORequest2', '026', 'Tiền thuế {0}', 'Tax {0}'),
    ('PORequest2', '401', 'Ngày {0} tháng {1} năm {2}', 'Date {1}/{0}/{2}'),
    ('PORequest2', '402', 'Số: {0}', 'No.: {0}'),
    ('PORequest2', '403', 'Bằng chữ: {0}', 'In words: {0}'),
    ('PORequest2', '404', 'Số seri: {0}', 'Serial: {0}'),

    ('SYS', '001', 'Tên đăng nhập hoặc mật khẩu không đúng', 'Wrong user name or password'),
    ('SYS', '002', 'Chưa nhập: {0}', 'Required field is empty: {0}'),
    ('SYS', '003', 'Chứng từ chưa có dòng chi tiết hoặc có dòng trống', 'The voucher has no lines or a blank line'),
    ('SYS', '004', 'Mã vật tư không có trong danh mục: {0}', 'Item not in the catalogue: {0}'),
    ('SYS', '005', 'Vật tư {0} chưa có tài khoản kho', 'Item {0} has no inventory account'),
    ('SYS', '006', 'Bạn không có quyền thực hiện chức năng này', 'You have no right to do this'),
    ('SYS', '007', 'Lỗi khi lưu: {0}', 'Error while saving: {0}'),
    ('SYS', '008', 'Đăng nhập', 'Log in'),
    ('SYS', '009', 'Tên đăng nhập', 'User name'),
    ('SYS', '010', 'Mật khẩu', 'Password'),
    ('SYS', '011', 'Chọn', 'Choose'),
    ('SYS', '012', 'Danh sách chứng từ', 'Voucher list'),
    ('SYS', '013', 'Lọc dữ liệu', 'Filter'),
    ('SYS', '014', 'Từ ngày', 'From date'),
    ('SYS', '015', 'Đến ngày', 'To date'),
    ('SYS', '016', 'Mã khách', 'Customer'),
    ('SYS', '017', 'Không tìm thấy dữ liệu thỏa mãn điều kiện', 'No data matches the filter'),
    ('SYS', '122', 'Tìm kiếm chứng từ', 'Find vouchers');

-----------------------------------------------------------------------------------------------
-- Users and rights
-----------------------------------------------------------------------------------------------
INSERT INTO users (user_id, user_name, password, full_name, is_admin, ma_dvcs, dvcs_rights) VALUES
    (1, 'admin', 'admin', 'Quản trị', 1, 'CTY', 'CTY');

INSERT INTO user_rights (user_id, sysid, right_name) VALUES
    (1, 'PORequest2', 'new'),
    (1, 'PORequest2', 'edit'),
    (1, 'PORequest2', 'delete'),
    (1, 'PORequest2', 'read'),
    (1, 'PORequest2', 'print');

-----------------------------------------------------------------------------------------------
-- Catalog rows the program itself needs
-----------------------------------------------------------------------------------------------
INSERT INTO dmdvcs (ma_dvcs, ten_dvcs, ten_dvcs2, status) VALUES
    ('CTY', 'Công ty', 'Company', '1');

INSERT INTO dmnt (ma_nt, ten_nt, ten_nt2, status) VALUES
    ('VND', 'Đồng Việt Nam', 'Vietnam dong', '1'),
    ('USD', 'Đô la Mỹ', 'US dollar', '1');

INSERT INTO dmmagd (ma_ct, ma_gd, ten_gd, ten_gd2) VALUES
    ('RQ2', '1', 'Yêu cầu mua hàng', 'Purchase request');

-----------------------------------------------------------------------------------------------
-- Voucher type RQ2: definition, statuses, actions
-----------------------------------------------------------------------------------------------
INSERT INTO dmct (ma_ct, ten_ct, ten_ct2, tieu_de_ct, tieu_de_ct2, so_lien, so_ct, m_sl_ct0, m_ngay_ct, m_ct, m_ph, ma_nt) VALUES
    ('RQ2', 'Phiếu yêu cầu mua hàng', 'Purchase request', 'PHIẾU YÊU CẦU MUA HÀNG', 'PURCHASE REQUEST',
     2, '', 20, 1, 'ct67', 'ph67', 'VND');

INSERT INTO dmttct (ma_ct, status, statusname, statusname2) VALUES
    ('RQ2', '0', 'Lập chứng từ', 'Draft'),
    ('RQ2', '1', 'Chờ duyệt', 'Waiting for approval'),
    ('RQ2', '2', 'Duyệt cấp 1', 'Approved (level 1)'),
    ('RQ2', '3', 'Đã duyệt', 'Approved'),
    ('RQ2', '4', 'Hoàn thành', 'Closed'),
    ('RQ2', '5', 'Từ chối', 'Rejected'),
    ('RQ2', '6', 'Hủy', 'Cancelled');

-- The form uses the action's position: 2 and 3 approve every line, 6 and 7 reject every line.
INSERT INTO dmxlct (ma_ct, stt, actionname, actionname2, status) VALUES
    ('RQ2', 0, 'Lập chứng từ', 'Draft', '0'),
    ('RQ2', 1, 'Chuyển duyệt', 'Submit', '1'),
    ('RQ2', 2, 'Duyệt cấp 1', 'Approve level 1', '2'),
    ('RQ2', 3, 'Duyệt', 'Approve', '3'),
    ('RQ2', 4, 'Hoàn thành', 'Close', '4'),
    ('RQ2', 5, 'Mở lại', 'Reopen', '1'),
    ('RQ2', 6, 'Từ chối', 'Reject', '5'),
    ('RQ2', 7, 'Hủy', 'Cancel', '6');

-----------------------------------------------------------------------------------------------
-- Reports and menu of PORequest2
-----------------------------------------------------------------------------------------------
INSERT INTO dmreport (sysid, stt, rep_file, title_v, title_e) VALUES
    ('PORequest2', 1, 'porq2',  'Phiếu yêu cầu mua hàng', 'Purchase request'),
    ('PORequest2', 2, 'porq2b', 'Phiếu yêu cầu mua hàng (mẫu 2)', 'Purchase request (form 2)');

INSERT INTO menu (sysid, stt, parent, text_v, text_e, method, shortcut) VALUES
    ('PORequest2', 1, 0, 'Chức năng', 'Functions', '', 0),
    ('PORequest2', 2, 1, 'Lấy từ phiếu yêu cầu PR1', 'Items from PR1', 'RetrieveItemsFromPR1', 0),
    ('PORequest2', 3, 1, 'Lấy từ phiếu nhập A', 'Items from receipt A', 'RetrieveItemsFromPNA', 0),
    ('PORequest2', 4, 1, 'Lấy từ phiếu nhập B', 'Items from receipt B', 'RetrieveItemsFromPNB', 0),
    ('PORequest2', 5, 1, 'Lấy từ phiếu kiểm tra chất lượng', 'Items from quality check', 'RetrieveItemsFromQC1', 0),
    ('PORequest2', 6, 1, 'Lấy từ phiếu bán lẻ', 'Items from retail sales', 'RetrieveItemsFromOtherVoucher', 0),
    ('PORequest2', 7, 1, 'In mẫu 2', 'Print form 2', 'Print2', 0);

-----------------------------------------------------------------------------------------------
-- Look-up definitions (code -> table, key, name V, name E, fields shown in the pick list)
-----------------------------------------------------------------------------------------------
INSERT INTO lookupdef (code, table_name, key_field, name_field, name_field2, fields, caption_v, caption_e) VALUES
    ('dmkh',     'dmkh',     'ma_kh',    'ten_kh',   'ten_kh2',   'ma_kh,ten_kh,dia_chi',        'Danh mục khách hàng',   'Customers'),
    ('dmvt',     'dmvt',     'ma_vt',    'ten_vt',   'ten_vt2',   'ma_vt,ten_vt,dvt',            'Danh mục vật tư',       'Items'),
    ('dmqddvt',  'dmqddvt',  'dvt',      'dvt',      'dvt',       'dvt,he_so',                   'Quy đổi đơn vị tính',   'Unit conversions'),
    ('dmgd',     'dmmagd',   'ma_gd',    'ten_gd',   'ten_gd2',   'ma_gd,ten_gd',                'Danh mục giao dịch',    'Transaction types'),
    ('dmmack',   'dmmack',   'ma_ck',    'ten_ck',   'ten_ck2',   'ma_ck,ten_ck,pt_ck',          'Danh mục chiết khấu',   'Discounts'),
    ('dmthue',   'dmthue',   'ma_thue',  'ten_thue', 'ten_thue2', 'ma_thue,ten_thue,thue_suat',  'Danh mục thuế suất',    'Tax rates'),
    ('dmloaivc', 'dmloaivc', 'ma_loai',  'ten_loai', 'ten_loai2', 'ma_loai,ten_loai',            'Loại vận chuyển',       'Transport types'),
    ('dmtinh',   'dmtinh',   'ma_tinh',  'ten_tinh', 'ten_tinh2', 'ma_tinh,ten_tinh',            'Danh mục tỉnh, thành',  'Provinces'),
    ('dmhuyen',  'dmhuyen',  'ma_huyen', 'ten_huyen','ten_huyen2','ma_huyen,ten_huyen,so_km',    'Danh mục quận, huyện',  'Districts'),
    ('dmdvcs',   'dmdvcs',   'ma_dvcs',  'ten_dvcs', 'ten_dvcs2', 'ma_dvcs,ten_dvcs',            'Danh mục đơn vị',       'Units'),
    ('dmnt',     'dmnt',     'ma_nt',    'ten_nt',   'ten_nt2',   'ma_nt,ten_nt',                'Danh mục ngoại tệ',     'Currencies'),
    ('dmkho2',   'dmkho',    'ma_kho',   'ten_kho',  'ten_kho2',  'ma_kho,ten_kho',              'Danh mục kho',          'Warehouses');

-----------------------------------------------------------------------------------------------
-- Grid definitions: only the listed fields are shown, in stt order.
-- style: '' SO_LUONG GIA GIA_NT TIEN TIEN_NT TY_GIA DATE; editable 0/1.
-----------------------------------------------------------------------------------------------

-- Voucher lines.
INSERT INTO griddef (grid_id, stt, field, caption_v, caption_e, width, style, editable) VALUES
    ('ct67',  1, 'ma_vt',         'Mã hàng',         'Item',            90,  '',         1),
    ('ct67',  2, 'ten_vt',        'Tên hàng',        'Item name',       200, '',         0),
    ('ct67',  3, 'dvt',           'ĐVT',             'Unit',            50,  '',         1),
    ('ct67',  4, 'ma_kho',        'Mã kho',          'Warehouse',       70,  '',         1),
    ('ct67',  5, 'so_luong',      'Số lượng',        'Quantity',        80,  'SO_LUONG', 1),
    ('ct67',  6, 'so_luong1',     'SL quy đổi',      'Converted qty',   80,  'SO_LUONG', 1),
    ('ct67',  7, 'gia_nt0',       'Đơn giá nt',      'FC price',        90,  'GIA_NT',   1),
    ('ct67',  8, 'tien_nt0',      'Tiền hàng nt',    'FC amount',       100, 'TIEN_NT',  1),
    ('ct67',  9, 'gia0',          'Đơn giá',         'Price',           90,  'GIA',      1),
    ('ct67', 10, 'tien0',         'Tiền hàng',       'Amount',          100, 'TIEN',     1),
    ('ct67', 11, 'ma_ck',         'Mã CK',           'Discount code',   60,  '',         1),
    ('ct67', 12, 'pt_ck',         '% CK',            'Discount %',      50,  '',         1),
    ('ct67', 13, 'ck_nt',         'Chiết khấu nt',   'FC discount',     90,  'TIEN_NT',  1),
    ('ct67', 14, 'ck',            'Chiết khấu',      'Discount',        90,  'TIEN',     1),
    ('ct67', 15, 'ma_thue',       'Mã thuế',         'Tax code',        60,  '',         1),
    ('ct67', 16, 'thue_suat',     'Thuế suất',       'Tax rate',        60,  '',         1),
    ('ct67', 17, 'thue_nt',       'Tiền thuế nt',    'FC tax',          90,  'TIEN_NT',  1),
    ('ct67', 18, 'thue',          'Tiền thuế',       'Tax',             90,  'TIEN',     1),
    ('ct67', 19, 'sl_duyet',      'SL duyệt',        'Approved qty',    80,  'SO_LUONG', 1),
    ('ct67', 20, 'app_yn_i',      'Duyệt',           'Approved',        50,  '',         1),
    ('ct67', 21, 'ngay_tra_hang', 'Ngày giao',       'Delivery date',   80,  'DATE',     1),
    ('ct67', 22, 'tk_vt',         'TK kho',          'Inventory acct',  70,  '',         1),
    ('ct67', 23, 'po_khsx',       'PO/KHSX',         'PO/plan',         80,  '',         1),
    ('ct67', 24, 'dau_tuan',      'Đầu tuần',        'Week',            70,  '',         1),
    ('ct67', 25, 'so_ct_pr1',     'Số PR1',          'PR1 no.',         80,  '',         0);

-- Receipt lines in the receipt import browser.
INSERT INTO griddef (grid_id, stt, field, caption_v, caption_e, width, style, editable) VALUES
    ('ctrq2',  1, 'tag',      'Chọn',         'Select',     40,  '',         1),
    ('ctrq2',  2, 'so_ct',    'Số phiếu',     'No.',        80,  '',         0),
    ('ctrq2',  3, 'ngay_ct',  'Ngày',         'Date',       80,  'DATE',     0),
    ('ctrq2',  4, 'ma_vt',    'Mã hàng',      'Item',       90,  '',         0),
    ('ctrq2',  5, 'ten_vt',   'Tên hàng',     'Item name',  200, '',         0),
    ('ctrq2',  6, 'dvt',      'ĐVT',          'Unit',       50,  '',         0),
    ('ctrq2',  7, 'so_luong', 'Số lượng',     'Quantity',   80,  'SO_LUONG', 1),
    ('ctrq2',  8, 'gia_nt0',  'Đơn giá nt',   'FC price',   90,  'GIA_NT',   0),
    ('ctrq2',  9, 'tien_nt0', 'Tiền hàng nt', 'FC amount',  100, 'TIEN_NT',  0),
    ('ctrq2', 10, 'ma_kho',   'Mã kho',       'Warehouse',  70,  '',         0);

-- Retail sales lines.
INSERT INTO griddef (grid_id, stt, field, caption_v, caption_e, width, style, editable) VALUES
    ('ImportFromBL', 1, 'tag',             'Chọn',         'Select',         40,  '',         1),
    ('ImportFromBL', 2, 'ngay_ct',         'Ngày',         'Date',           80,  'DATE',     0),
    ('ImportFromBL', 3, 'so_ct',           'Số phiếu',     'No.',            80,  '',         0),
    ('ImportFromBL', 4, 'ma_vt',           'Mã hàng',      'Item',           90,  '',         0),
    ('ImportFromBL', 5, 'ten_vt',          'Tên hàng',     'Item name',      200, '',         0),
    ('ImportFromBL', 6, 'ten_vt2',         'Tên hàng 2',   'Item name 2',    200, '',         0),
    ('ImportFromBL', 7, 'dvt',             'ĐVT',          'Unit',           50,  '',         0),
    ('ImportFromBL', 8, 'so_luong',        'Số lượng',     'Quantity',       80,  'SO_LUONG', 0),
    ('ImportFromBL', 9, 'so_luong_da_tra', 'SL đã trả',    'Returned qty',   80,  'SO_LUONG', 0);

-- PR1 headers and lines in the two-grid browse.
INSERT INTO griddef (grid_id, stt, field, caption_v, caption_e, width, style, editable) VALUES
    ('PR1TranRQ2_PH', 1, 'tag',       'Chọn',        'Select',       40,  '',     1),
    ('PR1TranRQ2_PH', 2, 'so_ct',     'Số phiếu',    'No.',          80,  '',     0),
    ('PR1TranRQ2_PH', 3, 'ngay_ct',   'Ngày',        'Date',         80,  'DATE', 0),
    ('PR1TranRQ2_PH', 4, 'ma_kh',     'Mã NCC',      'Supplier',     80,  '',     0),
    ('PR1TranRQ2_PH', 5, 'ten_kh',    'Tên NCC',     'Supplier name',200, '',     0),
    ('PR1TranRQ2_PH', 6, 'ma_nt',     'Mã nt',       'Currency',     50,  '',     0),
    ('PR1TranRQ2_PH', 7, 'dien_giai', 'Diễn giải',   'Description',  200, '',     0),

    ('PR1TranRQ2', 1, 'tag',        'Chọn',        'Select',        40,  '',         1),
    ('PR1TranRQ2', 2, 'so_ct',      'Số phiếu',    'No.',           80,  '',         0),
    ('PR1TranRQ2', 3, 'ma_vt',      'Mã hàng',     'Item',          90,  '',         0),
    ('PR1TranRQ2', 4, 'ten_vt',     'Tên hàng',    'Item name',     200, '',         0),
    ('PR1TranRQ2', 5, 'dvt',        'ĐVT',         'Unit',          50,  '',         0),
    ('PR1TranRQ2', 6, 'so_luong',   'SL còn lại',  'Remaining qty', 80,  'SO_LUONG', 0),
    ('PR1TranRQ2', 7, 'gia_mua_nt', 'Giá mua nt',  'FC purchase price', 90, 'GIA_NT', 0);

-- Quality-check headers and lines in the two-grid browse.
INSERT INTO griddef (grid_id, stt, field, caption_v, caption_e, width, style, editable) VALUES
    ('Poctrq2_PH', 1, 'tag',     'Chọn',      'Select',        40,  '',     1),
    ('Poctrq2_PH', 2, 'so_ct',   'Số phiếu',  'No.',           80,  '',     0),
    ('Poctrq2_PH', 3, 'ngay_ct', 'Ngày',      'Date',          80,  'DATE', 0),
    ('Poctrq2_PH', 4, 'ma_kh',   'Mã NCC',    'Supplier',      80,  '',     0),
    ('Poctrq2_PH', 5, 'ten_kh',  'Tên NCC',   'Supplier name', 200, '',     0),
    ('Poctrq2_PH', 6, 'ma_bp',   'Bộ phận',   'Department',    70,  '',     0),

    ('Poctrq2', 1, 'tag',      'Chọn',       'Select',        40,  '',         1),
    ('Poctrq2', 2, 'so_ct',    'Số phiếu',   'No.',           80,  '',         0),
    ('Poctrq2', 3, 'ma_vt',    'Mã hàng',    'Item',          90,  '',         0),
    ('Poctrq2', 4, 'ten_vt',   'Tên hàng',   'Item name',     200, '',         0),
    ('Poctrq2', 5, 'dvt',      'ĐVT',        'Unit',          50,  '',         0),
    ('Poctrq2', 6, 'so_luong', 'SL còn lại', 'Remaining qty', 80,  'SO_LUONG', 0);
