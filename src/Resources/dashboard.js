// The dashboard page: adds widgets from the picker and keeps them up to date over the dashboard hub.
(function () {
    var area = document.getElementById("kpiArea");
    var modal = document.getElementById("kpiModal");
    var added = {};
    window.kpiCharts = {};

    function insertHtml(parent, html) {
        // a contextual fragment runs the scripts that the widget's view holds
        parent.append(document.createRange().createContextualFragment(html));
    }

    function setText(id, text) {
        var element = document.getElementById(id);
        if (element) element.textContent = text;
    }

    function addKpi(name) {
        fetch("/Dashboard/GetKPIView/" + name.replace(/\./g, "_"))
            .then(function (response) { return response.text(); })
            .then(function (html) {
                var kpi = document.createElement("div");
                kpi.className = "kpi";
                area.append(kpi);
                insertHtml(kpi, html);
                added[name] = kpi;
            });
    }

    function updateKpi(kpiId) {
        if (!added[kpiId]) return;
        fetch("/Dashboard/GetConfig/" + kpiId.replace(/\./g, "_"))
            .then(function (response) { return response.json(); })
            .then(function (data) {
                if (data.config && window.kpiCharts[data.id]) {
                    window.kpiCharts[data.id].updateOptions(data.config);
                } else if (data.description !== undefined) {
                    setText(data.id, data.description);
                }
            });
    }

    document.getElementById("btnAddKpi").addEventListener("click", function () {
        fetch("/Dashboard/GetKPIModal")
            .then(function (response) { return response.text(); })
            .then(function (html) {
                modal.innerHTML = html;
                modal.hidden = false;
            });
    });

    modal.addEventListener("click", function (e) {
        var add = e.target.closest("[data-add-kpi]");
        if (add) addKpi(add.getAttribute("data-add-kpi"));
        if (add || e.target.closest("[data-close-modal]")) modal.hidden = true;
    });

    var connection = new signalR.HubConnectionBuilder().withUrl("/dashboardhub").withAutomaticReconnect().build();
    connection.on("kpidynamicUpdate", function (updates) {
        updates.forEach(function (update) { setText(update.Key, update.Value); });
    });
    connection.on("UpdateKpi", updateKpi);
    connection.start().then(function () {
        return connection.invoke("Init", Number(document.body.getAttribute("data-dashboard-id")));
    });
})();
